/*
 * Ends a bus level once its stops are reached and pays out the end-of-level flow. Each frame,
 * Update checks the static Levelselection level flags and the picked state of the General
 * component on each station. When both station1 and the level's own target station are picked, it
 * stores an unlock key in PlayerPrefs, hides the all object and schedules the matching LoadLevel
 * method with Invoke. That method records completion in a static flag, switches off the driving
 * controls, fades in the completion panel, shows at most one ad and freezes time. Next later reads
 * the static flags to choose the next level in HelperClass and reloads the scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

public class levelcomplete : MonoBehaviour {
		public GameObject station1;
		public GameObject station2;
		public GameObject station3;
		public GameObject station4;
		public GameObject station5;
		public GameObject station6;
		public GameObject station7;

		/// <summary>
		/// These flags are static, so they outlive a scene reload. Next reads them before reloading
		/// and Start clears them afterwards, so a flag carries over for only one click.
		/// </summary>
		public static bool lvl1completed;
		public static bool lvl2completed;
		public static bool lvl3completed;
		public static bool lvl4completed;
		public static bool lvl5completed; 
		public static bool lvl6completed; 
		public UIPanel levelcompleted;
		public int lvlopened;
		public GameObject Lvl1;
		public GameObject Lvl2;
		public GameObject Lvl3;
		public GameObject Lvl4;
		public GameObject Lvl5;
		public GameObject Lvl6;
		public GameObject all;
		/// <summary>
		/// Start sets this flag. LoadLevel clears it after showing a Unity Ads or Heyzap ad, so
		/// later calls in the same scene skip the ad block.
		/// </summary>
		bool once;
	
	void Start () {
		// Heyzap is started before fetching. The two fetches preload a video and an interstitial
		// so that isAvailable can report true when a level ends.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();
		once = true;
		// The flags are reset here because statics keep the previous scene's values, and Next has
		// already used them before the reload.
		lvl1completed = false;
		lvl2completed = false;
		lvl3completed = false;
		lvl4completed = false;
		lvl5completed = false;
		lvl6completed = false;
	}
		
	
	void Update () 
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never written, so on a fresh install
		// Lvl2 to Lvl6 all stay active. For example, finishing level 1 writes lvl2 = 1, and Lvl2
		// is hidden from the next frame on, across sessions.
		if (PlayerPrefs.GetInt("lvl2") == 1) 
		{
			Lvl2.SetActive(false);
		}
		if (PlayerPrefs.GetInt("lvl3") == 1) 
		{
			Lvl3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("lvl4") == 1) 
		{
			Lvl4.SetActive(false);
		}
		if (PlayerPrefs.GetInt("lvl5") == 1) 
		{
			Lvl5.SetActive(false);
		}
		if (PlayerPrefs.GetInt("lvl6") == 1) 
		{
			Lvl6.SetActive(false);
		}
		
		// Each level block first waits for station1's General.picked and then hides station1's
		// mesh through the Levelselection child. The level's own target station must also be
		// picked before the end sequence starts: station2 for level 1, up to station7 for level 6.
		if(Levelselection.lvl1bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;
			
			if(station2.GetComponent<General>().picked==true)
			{
				// Invoke calls the method by name, so renaming LoadLevel1 breaks it silently. The
				// 1.5 s delay is counted in time scaled by Time.timeScale.
				Invoke("LoadLevel1",1.50f);
				PlayerPrefs.SetInt("lvl2",1);
				all.SetActive(false);
			}
		}
		
		if(Levelselection.lvl2bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;
			
			if(station3.GetComponent<General>().picked==true)
			{
				Invoke("LoadLevel2",1.50f);
				all.SetActive(false);
				PlayerPrefs.SetInt("lvl3",1);
			}
		}
		
		if(Levelselection.lvl3bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;
			
			if(station4.GetComponent<General>().picked==true)
			{
				// Level 3 waits 1 s rather than 1.5 s. It also hides Lvl4 directly instead of
				// leaving that to the PlayerPrefs check on the next frame.
				Invoke("LoadLevel3",1f);
				all.SetActive(false);
				PlayerPrefs.SetInt("lvl4",1);
				Lvl4.SetActive(false);
			}
		}
		
		if(Levelselection.lvl4bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;

			if(station5.GetComponent<General>().picked==true)
			{
				Invoke("LoadLevel4",1.50f);
				all.SetActive(false);
				PlayerPrefs.SetInt("lvl5",1);
				Lvl5.SetActive(false);
			}
		}
		
		if(Levelselection.lvl5bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;
			
			if(station6.GetComponent<General>().picked==true)
			{
				Invoke("LoadLevel5",1.50f);
				all.SetActive(false);
				PlayerPrefs.SetInt("lvl6",1);
				Lvl6.SetActive(false);
			}
		}
		
		if(Levelselection.lvl6bool==true && station1.GetComponent<General>().picked == true)
		{
			GetComponentInChildren<Levelselection> ().stion1.GetComponent<MeshRenderer>().enabled=false;
			
			// Level 6 writes no PlayerPrefs key and hides no Lvl object.
			if(station7.GetComponent<General>().picked==true)
			{
				Invoke("LoadLevel6",1.50f);
				all.SetActive(false);
			}
		}
	}
	
	public void restart()
	{
		// The scene is loaded by name, so Mainscene must be in the build's scene list.
		Application.LoadLevel("Mainscene");
	}
	
	public void quit()
	{
		// Application.Quit is ignored when running in the editor.
		Application.Quit();
	}

	/// <summary>
	/// Called through Invoke. It records level 1 as completed for Next, hides the driving controls
	/// through SelectionBus, and fades in the completion panel with the TweenAlpha that must be on
	/// levelcompleted.
	/// </summary>
	void LoadLevel1()
	{
		lvl1completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			// Ads are tried in this order: Unity Ads if one is ready, else a Heyzap video, else a
			// Heyzap interstitial, else StartApp, which shows an ad and then loads the next one.
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				once = false;
			}
		}
		// Setting timeScale to 0 freezes gameplay; the scene reload in Next starts it again
		// (Nguitween.Start).
		Time.timeScale = 0;
		
	} 
	/// <summary>
	/// Same panel and ad sequence as LoadLevel1, recording level 2.
	/// </summary>
	void LoadLevel2()
	{
		lvl2completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	void LoadLevel3()
	{
		lvl3completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	void LoadLevel4()
	{
		lvl4completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	void LoadLevel5()
	{
		lvl5completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	void LoadLevel6()
	{
		lvl6completed = true;
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	/// <summary>
	/// Same panel and ad sequence, but it sets no completion flag, so Next does nothing after it.
	/// </summary>
	void LoadLevel7()
	{
		SelectionBus.Instance.DeativeControlGui();
		levelcompleted.GetComponent<TweenAlpha>().PlayForward();
		if(once)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				once = false;
			}
			else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
				once = false;
			}
			else if(HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
				once = false;
			}
			else
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0;
	}
	/// <summary>
	/// Next sets the HelperClass flag for the completed level, clears the other four and reloads
	/// the current scene by index. The reload runs Start again, which resets the completion flags.
	/// If only lvl6completed is set, or no flag is set, nothing happens.
	/// </summary>
	public void Next()
	{
		
		// The first true flag wins. For example, with lvl1completed and lvl3completed both set,
		// only HelperClass.lvl1 becomes true.
		if (lvl1completed == true)
		{
			HelperClass.lvl1 = true;
			HelperClass.lvl2 = false;
			HelperClass.lvl3 = false;
			HelperClass.lvl4 = false;
			HelperClass.lvl5 = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (lvl2completed == true)
		{
			HelperClass.lvl2 = true;
			HelperClass.lvl1 = false;
			HelperClass.lvl3 = false;
			HelperClass.lvl4 = false;
			HelperClass.lvl5 = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (lvl3completed == true)
		{
			HelperClass.lvl3 = true;
			HelperClass.lvl2 = false;
			HelperClass.lvl1 = false;
			HelperClass.lvl4 = false;
			HelperClass.lvl5 = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (lvl4completed == true)
		{
			HelperClass.lvl4 = true;
			HelperClass.lvl2 = false;
			HelperClass.lvl3 = false;
			HelperClass.lvl1 = false;
			HelperClass.lvl5 = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (lvl5completed == true)
		{
			HelperClass.lvl5 = true;
			HelperClass.lvl2 = false;
			HelperClass.lvl3 = false;
			HelperClass.lvl4 = false;
			HelperClass.lvl1 = false;
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
