/*
 * Opens fixed store pages through Application.OpenURL. Each method is public and takes no
 * parameters, and none of them keeps any state.
 */
using UnityEngine;

public class ButtonControllerForAds : MonoBehaviour {
	//button press on adhandler scenes
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each method below opens exactly one address and returns at once.
	/// </summary>
	public void ElitSpy_Ad(){
	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.commando.stealth.attack.free.apps");
	}

	public void AnimalHuntingAfrica_Ad(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.beltanor.animalhuntingafrica");
	}

	public void Swat_Ad(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.commandos.action.strike.apps");
	}

	public void CommandoActionWar_Ad(){
	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.commando.action.war.apps");
	}

	public void MonsterAndDragon_Ad(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.monster.dragon.forest.battle.apps");

	}

	public void ArmyTruck_Ad(){

		// Opens the same address as AdButton's ArmyTruckAd flag.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.army.truck.driver.duty.sim.free.apps");
	}

	public void ArmyHelicopter_Ad(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.army.heli.flood.cargo.free.apps");
	}
	
}
