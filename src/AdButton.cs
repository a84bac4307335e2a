/*
 * Opens a fixed store page when this object's GUITexture is clicked, choosing the page by which
 * public flags are set in the Inspector. Each frame, every true flag gets its own press-and-hit
 * test, and the flags are independent of each other.
 */
using UnityEngine;

public class AdButton : MonoBehaviour {

	public bool ArmyTruckAd;
	public bool SuzukiAd;
	public bool CargoHillAd;
	public bool RollerCoasterAd;



	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		// If several flags are true, one click passes each matching block and opens one page per
		// flag.
		if (ArmyTruckAd==true) {
		
			// GetMouseButtonDown is true only on the press, so a held button opens one page.
			if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest (Input.mousePosition))
			{

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.army.truck.driver.duty.sim.free.apps");

			}
		
		}

		if (SuzukiAd == true) {
		
			// The hit test uses the GUITexture on this same object, so it must have one.
			if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest (Input.mousePosition))
			{

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.real.drive.van.sim.apps");

			}
		}

		if (CargoHillAd == true) {

			if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest (Input.mousePosition))
			{

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.truck.cargo.hill.drive.apps");

			}

		}


		if (RollerCoasterAd == true) {
		
			if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest (Input.mousePosition))
			{

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.door.roller.coaster.simulator.baby.free.apps");

			}
		}
	}
}
