/*
 * Drives the pause, resume and game-over flow for the bus game, and shows ads. Pause shows the
 * pause panel and sets the static paused flag. While that flag is set, Update hides the buses and
 * driving UI and keeps time scale at 0 on every frame. Resume clears the flag and restores
 * everything. While gameend.end is set, Update shows at most one ad, fades in the game-over panel
 * and disables every controller. Restart and menu reload scenes, and menu first clears HelperClass
 * level flags.
 */
using UnityEngine;

public class Nguitween : MonoBehaviour {
	public UIPanel gameoverpanel;
	public UIPanel pausePanel;
	public UIPanel fading;
	public UIPanel pauseimage;

	public GameObject bus;
	public GameObject buswhite;
	public GameObject redbus;
	public GameObject image;
	public GameObject image1;
	public GameObject image2;

	public GameObject meter;
	public GameObject meter1;
	public GameObject gas;
	public GameObject brake;

	/// <summary>
	/// Static flags persist across scene loads, which is why Start resets them.
	/// </summary>
	public static bool paused;
	public static bool resumed;
	public  GameObject main;
	public GameObject levelselection;
	
	/// <summary>
	/// Cleared once any ad has been shown, by pause or at game end. After that, the game-end branch
	/// of Update shows no further ad.
	/// </summary>
	bool once;
	bool PauseOnce = true;
	
	void  Start()
	{
		print("NGUI TWEEN: " + this.gameObject);

		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		once = true;
		resumed = true;
		paused = false;
		// Resets the time scale because a previous pause may have left it at 0 before a scene
		// reload.
		Time.timeScale = 1;
	}
	
	public void  restart()
	{
		bus.SetActive (true);
		buswhite.SetActive (true);
		redbus.SetActive (true);
		// The buses are activated before the scene loads.
		Application.LoadLevel("Mainscene");
	}
	
	public void  quit()
	{
		Application.Quit();
	}

	public void menu()
	{
		// Every lvl/loaded pair is reset before the Loading scene is loaded.
		HelperClass.lvl1 = false;
		HelperClass.loaded1 = false;

		HelperClass.lvl2 = false;
		HelperClass.loaded2 = false;
		
		HelperClass.lvl3 = false;
		HelperClass.loaded3 = false;
		
		HelperClass.lvl4 = false;
		HelperClass.loaded4 = false;

		HelperClass.lvl5 = false;
		HelperClass.loaded5 = false;

		HelperClass.loaded6 = false;

		HelperClass.showGUI = false;

		Application.LoadLevel ("Loading");
	}
	
	public void resume()
	{
		SelectionBus.Instance.ActiveControlGui ();
		// PauseFunc sets the time scale to 1 after 1.3 s, even when gameend.end is set, unlike the
		// guarded assignment below.
		Invoke ("PauseFunc", 1.3f);
		main.GetComponent<AudioListener>().enabled = true;
		// Must be cleared, or the next Update would hide everything again and set the time scale
		// back to 0.
		paused = false;
		if (!gameend.end) {
			resumed = true;
			Time.timeScale = 1;
		}

		// activebus 0 maps to buswhite, 1 to bus and 2 to redbus.
		if (General.activebus == 1) {
			bus.GetComponent<RCCCarControllerV2> ().canControl = true;
		} else if (General.activebus == 0) {
			buswhite.GetComponent<RCCCarControllerV2> ().canControl = true;
		} else if (General.activebus == 2) {
			redbus.GetComponent<RCCCarControllerV2> ().canControl = true;
		}

		// Mirrors the hide step in Update: BusCounter 1 uses bus, 2 or 3 uses buswhite. Buses that
		// gameend hid stay hidden.
		if (HelperClass.BusCounter == 1 && !gameend.end) {
			bus.SetActive (true);
		} else if ((HelperClass.BusCounter == 2 || HelperClass.BusCounter == 3) && !gameend.end) {
			buswhite.SetActive (true);
		}


		image.SetActive (true);
		image1.SetActive (true);
		image2.SetActive (true);

		meter.SetActive (true);
		meter1.SetActive (true);
		gas.SetActive (true);
		brake.SetActive (true);

		// This reactivates both bus and buswhite whatever BusCounter is, as long as the game has
		// not ended.
		if (!gameend.end) {
			bus.SetActive (true);
			buswhite.SetActive (true);
		}
		// Fades the pause panel out; this reverses the PlayForward in pause.
		pausePanel.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void PauseFunc() 
	{
				Time.timeScale = 1;
	}
	
	public void pause()
	{
		SelectionBus.Instance.DeativeControlGui ();
		// The ads are tried in order: Unity Ads, Heyzap video, Heyzap interstitial, then StartApp
		// as the fallback.
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show( );
			once = false;
		
		}else if(Heyzap.HZVideoAd.isAvailable()){
			Heyzap.HZVideoAd.show();
			once = false;
		}else if(Heyzap.HZInterstitialAd.isAvailable()){
			Heyzap.HZInterstitialAd.show();
			once = false;
		}
		else{
			StartApp.StartAppWrapper. showAd();
			StartApp.StartAppWrapper.loadAd ();
			once = false;
		}
			// Update applies the pause from the next frame.
			paused = true;
			pausePanel.GetComponent<TweenAlpha>().PlayForward();
	}
	
	void Update(){
		
		// This runs every frame while gameend.end holds, so the tweens replay and the objects are
		// disabled again each frame.
		if(gameend.end)
		{
			if (once) {	
				// At game end the order differs from pause: Heyzap video first, then Heyzap
				// interstitial, then Unity Ads, then StartApp.
				if( Heyzap.HZVideoAd.isAvailable())
				{
					Heyzap.HZVideoAd.show();
					once = false;
				}
				else if(Heyzap.HZInterstitialAd.isAvailable())
				{
					Heyzap.HZInterstitialAd.show();
					once = false;
				}
				else if (UnityEngine.Advertisements.Advertisement.IsReady()) {
					UnityEngine.Advertisements.Advertisement.Show ();
					once = false;
				} 
				else{
					StartApp.StartAppWrapper. showAd();
					StartApp.StartAppWrapper.loadAd ();

					once = false;
				}
			}
			gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
		fading.GetComponent<TweenAlpha>().PlayForward();
		bus.GetComponent<RCCCarControllerV2>().canControl = false;
		buswhite.GetComponent<RCCCarControllerV2>().canControl = false;
		redbus.GetComponent<RCCCarControllerV2>().canControl = false;

		image.SetActive (false);
		image1.SetActive (false);
		image2.SetActive (false);

		meter.SetActive (false);
		meter1.SetActive (false);
		gas.SetActive (false);
		brake.SetActive (false);

		main.GetComponent<AudioListener>().enabled = false;
		}	
		// This is repeated every frame until resume clears paused, so anything re-enabled
		// elsewhere is hidden again.
		if(paused)
		{

		if (HelperClass.BusCounter == 1) {
			bus.SetActive (false);
		} else if (HelperClass.BusCounter == 2 || HelperClass.BusCounter == 3) {
			buswhite.SetActive (false);
		}
		resumed = false;
		// Of the three controllers, only bus's is disabled here.
		bus.GetComponent<RCCCarControllerV2>().canControl = false;
			
		image.SetActive (false);
		image1.SetActive (false);
		image2.SetActive (false);
			
		meter.SetActive (false);
		meter1.SetActive (false);
		gas.SetActive (false);
		brake.SetActive (false);
			
		main.GetComponent<AudioListener>().enabled = false;
		Time.timeScale = 0;
}
	}

}
