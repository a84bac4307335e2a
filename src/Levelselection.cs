/*
 * Runs the level-selection screen and records which level was picked. Mlvl1 to Mlvl6 react to a
 * chosen level: each checks an unlock key in PlayerPrefs (level 1 has none), shows one station
 * object, writes the choice into static flags and HelperClass, sets textshow.time, and after half
 * a second clears General.levelselection through GoToGame. Start resets the flags and, when
 * HelperClass.showGUI is set, replays a choice through lvl1 to lvl6, which skip the station and
 * the hand-off but restore the HUD. Update reads the static flags every frame to blink station
 * indicators, show turn markers, fade the panel and toggle the mini camera.
 */
using UnityEngine;

public class Levelselection : MonoBehaviour {
	
	public UIPanel levelselectionpanel;
	
	public Camera minicam;
	
	/// <summary>
	/// After any ActiveStationN call only one of these is active; the Mlvl methods pick which.
	/// </summary>
	public GameObject Station1;
	public GameObject Station2;
	public GameObject Station3;
	public GameObject Station4;
	public GameObject Station5;
	public GameObject Station6;
	
	
	/// <summary>
	/// HUD objects hidden every frame while General.levelselection is true and turned back on by
	/// lvl1 to lvl6.
	/// </summary>
	public GameObject gas;
	public GameObject brake;
	public GameObject gasleft;
	public GameObject passengercount;
	public GameObject cashcount;
	public GameObject rpm;
	public GameObject meter;
	public GameObject time;
	
	/// <summary>
	/// Blinking indicators: stion1 always blinks, and stion(N+1) blinks once lvlNbool is true, so
	/// stion7 follows lvl6bool.
	/// </summary>
	public GameObject stion1;
	public GameObject stion2;
	public GameObject stion3;
	public GameObject stion4;
	public GameObject stion5;
	public GameObject stion6;
	public GameObject stion7;
	
	/// <summary>
	/// Turn markers that Update shows for each selected level; in this class only Start hides them,
	/// and turn5L serves both level 5 and level 6.
	/// </summary>
	public GameObject turn1R;
	public GameObject turn1RL;
	public GameObject turn2L;
	public GameObject turn2LL;
	public GameObject turn3R;
	public GameObject turn3RL;
	public GameObject turn4L;
	public GameObject turn5L;
	
	/// <summary>
	/// Set in Start, so it stays null until this component has started, and the last instance to
	/// start wins.
	/// </summary>
	public static Levelselection Instance =null;
	
	public float timer;
	public bool decreasing;
	/// <summary>
	/// Becomes true once any level is chosen and lets Update turn the mini camera back on after a
	/// resume.
	/// </summary>
	public bool flag;
	
	/// <summary>
	/// Static, so a choice survives into later scenes until Start resets it; the selection methods
	/// only ever set one to true and never clear the others.
	/// </summary>
	public static bool lvl1bool;
	public static bool lvl2bool;
	public static bool lvl3bool;
	public static bool lvl4bool;
	public static bool lvl5bool;
	public static bool lvl6bool;
	
	public GameObject levelcomplete;
	
	// Use this for initialization
	void Start () {
		
		Instance = this;

		print("Level Selection : "+gameObject.name);
		
		stion1.SetActive(false);
		stion2.SetActive(false);
		stion3.SetActive(false);
		stion4.SetActive(false);
		stion5.SetActive(false);
		stion6.SetActive(false);
		stion7.SetActive(false);
		
		flag=false;
		
		// These resets must come before the replay calls below, which set the chosen flag back to
		// true.
		lvl1bool=false;
		lvl2bool=false;
		lvl3bool=false;
		lvl4bool=false;
		lvl5bool=false;
		lvl6bool=false;
		
		turn1R.SetActive(false);
		turn1RL.SetActive(false);
		turn2L.SetActive(false);
		turn2LL.SetActive(false);
		turn3R.SetActive(false);
		turn3RL.SetActive(false);
		turn4L.SetActive(false);
		turn5L.SetActive(false);
		
		// HelperClass.lvlN calls lvl(N+1), then loadedN calls lvlN. Each call rewrites every
		// loaded flag, so later checks see earlier results: with only HelperClass.lvl1 set and
		// level 2 unlocked, lvl2 runs, sets loaded2, and the loaded2 check runs lvl2 a second
		// time.
		if(HelperClass.showGUI){
			if(HelperClass.lvl1){
				lvl2 ();
			}
			
			if(HelperClass.lvl2){
				lvl3 ();
			}
			
			if(HelperClass.lvl3){
				lvl4 ();
			}
			
			if(HelperClass.lvl4){
				lvl5 ();
			}
			
			if(HelperClass.lvl5){
				lvl6 ();
			}
			
			if(HelperClass.loaded1){
				lvl1 ();
			}
			
			if(HelperClass.loaded2){
				lvl2 ();
			}
			
			if(HelperClass.loaded3){
				lvl3 ();
			}
			
			if(HelperClass.loaded4){
				lvl4 ();
			}
			
			if(HelperClass.loaded5){
				lvl5 ();
			}
			
			if(HelperClass.loaded6){
				lvl6 ();
			}		
			
		}	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//////////////////////////SELECTED STATION INDICATORS///////////////////
		
		
		if(decreasing==false){
			// Blink cycle: while rising, timer climbs and the indicators stay hidden; past 1 they
			// are shown and timer falls until below 0.5, then rises again. From timer 0 the first
			// show comes after about 1 second, then each phase lasts about 0.5 seconds.
			timer = timer+Time.deltaTime;
			stion1.SetActive(false);
			
			// Update shows turn markers here but never hides them, so they stay on once their
			// level is chosen.
			if(lvl1bool==true){
				stion2.SetActive(false);
				turn1R.SetActive(true);
				turn1RL.SetActive(true);
			}
			if(lvl2bool==true){
				stion3.SetActive(false);
				turn2L.SetActive(true);	
				turn2LL.SetActive(true);	
			}
			if(lvl3bool==true){
				stion4.SetActive(false);
				turn3R.SetActive(true);
				turn3RL.SetActive(true);
			}
			if(lvl4bool==true){
				stion5.SetActive(false);
				turn4L.SetActive(true);	
			}
			if(lvl5bool==true){
				stion6.SetActive(false);
				turn5L.SetActive(true);
			}
			if(lvl6bool==true){
				stion7.SetActive(false);
				turn5L.SetActive(true);
			}
		}
		
		
		// The same frame then enters the falling branch below, because decreasing is already true.
		if(timer>1){
			stion1.SetActive(true);
			if(lvl1bool==true){
				stion2.SetActive(true);
			}
			if(lvl2bool==true){
				stion3.SetActive(true);
			}
			if(lvl3bool==true){
				stion4.SetActive(true);
			}
			if(lvl4bool==true){
				stion5.SetActive(true);
			}
			if(lvl5bool==true){
				stion6.SetActive(true);
			}
			if(lvl6bool==true){
				stion7.SetActive(true);
			}
			decreasing=true;
		}
		
		if(decreasing==true){
			timer = timer-Time.deltaTime;
			if(timer<0.5f){
				decreasing=false;
			}
		}
		////////////////////////////SELECTED STATION INDICATORS//////////////////////
		
		//////////////////////////GUI STUFFS///////////////////	
		if(General.levelselection==true){
			// PlayForward is issued every frame while selecting and PlayReverse every frame
			// otherwise, so the panel's alpha follows General.levelselection.
			levelselectionpanel.GetComponent<TweenAlpha>().PlayForward();	
			
			gas.SetActive(false);
			brake.SetActive(false);
			gasleft.SetActive(false);
			passengercount.SetActive(false);
			cashcount.SetActive(false);
			rpm.SetActive(false);
			meter.SetActive(false);
			time.SetActive(false);
		}
		if(General.levelselection==false){
			levelselectionpanel.GetComponent<TweenAlpha>().PlayReverse();	
		}
		
		// Hidden on game end or pause; shown again only when resumed, a level has been chosen and
		// the game has not ended. Both checks run every frame, so the second wins when both match.
		if(gameend.end==true || Nguitween.paused==true){
			minicam.gameObject.SetActive(false);
		}
		if(Nguitween.resumed==true && flag==true && gameend.end==false){
			minicam.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// ActiveStation2 to ActiveStation6 follow the same pattern, each leaving only its own station
	/// active.
	/// </summary>
	public void ActiveStation1(){
		Station1.gameObject.SetActive(true);
		Station2.gameObject.SetActive(false);
		Station3.gameObject.SetActive(false);
		Station4.gameObject.SetActive(false);
		Station5.gameObject.SetActive(false);
		Station6.gameObject.SetActive(false);
	}
	
	public void ActiveStation2(){
		Station1.gameObject.SetActive(false);
		Station2.gameObject.SetActive(true);
		Station3.gameObject.SetActive(false);
		Station4.gameObject.SetActive(false);
		Station5.gameObject.SetActive(false);
		Station6.gameObject.SetActive(false);
	}
	
	public void ActiveStation3(){
		Station1.gameObject.SetActive(false);
		Station2.gameObject.SetActive(false);
		Station3.gameObject.SetActive(true);
		Station4.gameObject.SetActive(false);
		Station5.gameObject.SetActive(false);
		Station6.gameObject.SetActive(false);
	}
	
	public void ActiveStation4(){
		Station1.gameObject.SetActive(false);
		Station2.gameObject.SetActive(false);
		Station3.gameObject.SetActive(false);
		Station4.gameObject.SetActive(true);
		Station5.gameObject.SetActive(false);
		Station6.gameObject.SetActive(false);
	}

	public void ActiveStation5(){
		Station1.gameObject.SetActive(false);
		Station2.gameObject.SetActive(false);
		Station3.gameObject.SetActive(false);
		Station4.gameObject.SetActive(false);
		Station5.gameObject.SetActive(true);
		Station6.gameObject.SetActive(false);
	}
	
	public void ActiveStation6(){
		Station1.gameObject.SetActive(false);
		Station2.gameObject.SetActive(false);
		Station3.gameObject.SetActive(false);
		Station4.gameObject.SetActive(false);
		Station5.gameObject.SetActive(false);
		Station6.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Level 1 has no unlock check and no interstitial, unlike Mlvl2 to Mlvl6.
	/// </summary>
	public void Mlvl1(){
		WhichLevelIsOn = 1;
		ActiveStation1();
		// Invoke delays GoToGame by 0.5 seconds of game time, so every flag set below is in place
		// before General.levelselection is cleared.
		Invoke("GoToGame", 0.5f);	
		lvl1bool=true;
		// Exactly one loaded flag is left true; Start reads them to replay this choice through
		// lvl1.
		HelperClass.loaded1=true;
		HelperClass.loaded2=false;
		HelperClass.loaded3=false;
		HelperClass.loaded4=false;
		HelperClass.loaded5=false;
		HelperClass.loaded6=false;	
		
		flag=true;
		
		Debug.Log("lvl1"+ lvl1bool);
		SelectionBus.Instance.ActiveControlGui();
		
		// textshow.time per level, shared with lvl1 to lvl6: 150, 170, 220, 190, 210, 230 for
		// levels 1 to 6.
		textshow.time = 150;
		
		// Shown at once; flag, set above, lets Update show it again after a pause ends.
		minicam.gameObject.SetActive(true);
	}
	
	public void Mlvl2(){
		// Ignored unless level 2 is unlocked. Mlvl3..Mlvl6 repeat this with their own key, station,
		// loaded flag and time limit.
		if (PlayerPrefs.GetInt("lvl2") == 1) {
			
			// PlayerPrefs.GetInt returns 0 for a missing key, so the level counts as locked until
			// 1 is stored under lvl2.
			WhichLevelIsOn = 2;
			print("LevelSelected: " + WhichLevelIsOn);
			
			AdsManager.Instance.ShowInterstitial();
			
			Invoke("GoToGame", 0.5f);
			
			HelperClass.loaded1=false;
			HelperClass.loaded2=true;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
			
			lvl2bool=true;	
			ActiveStation2();
		
		
			
			flag=true;
		
			Debug.Log("lvl2");
			SelectionBus.Instance.ActiveControlGui();
			
			textshow.time = 170;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void Mlvl3(){
		if (PlayerPrefs.GetInt("lvl3") == 1) {

			WhichLevelIsOn = 3;

			ActiveStation3();
			
			AdsManager.Instance.ShowInterstitial();

			Invoke("GoToGame", 0.5f);
			
			lvl3bool=true;	
			HelperClass.loaded3=true;
			HelperClass.loaded2=false;
			HelperClass.loaded1=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl3");
			SelectionBus.Instance.ActiveControlGui();
			
			textshow.time = 220;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void Mlvl4(){
		if (PlayerPrefs.GetInt("lvl4") == 1) {

			WhichLevelIsOn = 4;
			
			ActiveStation4();
			
			AdsManager.Instance.ShowInterstitial();

			Invoke("GoToGame", 0.5f);
			
			lvl4bool=true;	
			HelperClass.loaded4=true;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded1=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl4");
			SelectionBus.Instance.ActiveControlGui();
			
			textshow.time = 190;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void Mlvl5(){
		if (PlayerPrefs.GetInt("lvl5") == 1) {

			WhichLevelIsOn = 5;
			
			ActiveStation5();
			
			AdsManager.Instance.ShowInterstitial();

			Invoke("GoToGame", 0.5f);
			
			lvl5bool=true;	
			HelperClass.loaded1=false;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=true;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl5");
			SelectionBus.Instance.ActiveControlGui();
			
			textshow.time = 210;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void Mlvl6(){
		if (PlayerPrefs.GetInt("lvl6") == 1) {

			WhichLevelIsOn = 6;
			
			ActiveStation6();
			
			AdsManager.Instance.ShowInterstitial();

			Invoke("GoToGame", 0.5f);
			
			lvl6bool=true;	
			HelperClass.loaded1=false;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=true;
		
		
			flag=true;
		
			Debug.Log("lvl6");
			SelectionBus.Instance.ActiveControlGui();
			
			textshow.time = 230;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	/////////////////////////AUTOFILL STUFFS/////////////////
	
	public void lvl1(){
		// Replay path called from Start: unlike Mlvl1 it leaves WhichLevelIsOn, the station
		// objects and General.levelselection alone, and turns the HUD back on. lvl2 to lvl6 add
		// the same unlock check as their Mlvl counterparts.
		print("LEVEL   1");
		lvl1bool=true;
		HelperClass.loaded1=true;
		HelperClass.loaded2=false;
		HelperClass.loaded3=false;
		HelperClass.loaded4=false;
		HelperClass.loaded5=false;
		HelperClass.loaded6=false;	
		
		flag=true;
		
		Debug.Log("lvl1"+ lvl1bool);
		
		// If General.levelselection is still true, Update hides these again on the next frame.
		gas.SetActive(true);
		brake.SetActive(true);
		gasleft.SetActive(true);
		passengercount.SetActive(true);
		cashcount.SetActive(true);
		rpm.SetActive(true);
		meter.SetActive(true);
		time.SetActive(true);
		
		textshow.time = 150;
		
		minicam.gameObject.SetActive(true);
	}
	
	public void lvl2(){
		// When level 2 is locked nothing changes, so the Start replay keeps the flags it had
		// before this call.
		if (PlayerPrefs.GetInt("lvl2") == 1) {
			
			lvl2bool=true;	
			HelperClass.loaded2=true;
			HelperClass.loaded1=false;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl2");
		
			gas.SetActive(true);
			brake.SetActive(true);
			gasleft.SetActive(true);
			passengercount.SetActive(true);
			cashcount.SetActive(true);
			rpm.SetActive(true);
			meter.SetActive(true);
			time.SetActive(true);
		
			textshow.time = 170;
		
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void lvl3(){
		if (PlayerPrefs.GetInt("lvl3") == 1) {

			lvl3bool=true;	
			HelperClass.loaded3=true;
			HelperClass.loaded2=false;
			HelperClass.loaded1=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl3");
			
			gas.SetActive(true);
			brake.SetActive(true);
			gasleft.SetActive(true);
			passengercount.SetActive(true);
			cashcount.SetActive(true);
			rpm.SetActive(true);
			meter.SetActive(true);
			time.SetActive(true);
			
			textshow.time = 220;
			
			minicam.gameObject.SetActive(true);
		}
	}
	public void lvl4(){
		if (PlayerPrefs.GetInt("lvl4") == 1) {

			lvl4bool=true;	
			HelperClass.loaded4=true;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded1=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl4");
			
			gas.SetActive(true);
			brake.SetActive(true);
			gasleft.SetActive(true);
			passengercount.SetActive(true);
			cashcount.SetActive(true);
			rpm.SetActive(true);
			meter.SetActive(true);
			time.SetActive(true);
			
			textshow.time = 190;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	public void lvl5(){
		if (PlayerPrefs.GetInt("lvl5") == 1) {

			lvl5bool=true;	
			HelperClass.loaded1=false;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=true;
			HelperClass.loaded6=false;
		
		
			flag=true;
		
			Debug.Log("lvl5");
			
			gas.SetActive(true);
			brake.SetActive(true);
			gasleft.SetActive(true);
			passengercount.SetActive(true);
			cashcount.SetActive(true);
			rpm.SetActive(true);
			meter.SetActive(true);
			time.SetActive(true);
			
			textshow.time = 210;
			
			minicam.gameObject.SetActive(true);
		}
	}
	public void lvl6(){
		if (PlayerPrefs.GetInt("lvl6") == 1) {

			lvl6bool=true;	
			HelperClass.loaded1=false;
			HelperClass.loaded2=false;
			HelperClass.loaded3=false;
			HelperClass.loaded4=false;
			HelperClass.loaded5=false;
			HelperClass.loaded6=true;
		
		
			flag=true;
		
			Debug.Log("lvl6");
			
			gas.SetActive(true);
			brake.SetActive(true);
			gasleft.SetActive(true);
			passengercount.SetActive(true);
			cashcount.SetActive(true);
			rpm.SetActive(true);
			meter.SetActive(true);
			time.SetActive(true);
			
			textshow.time = 230;
			
			minicam.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Invoke finds this method by its name string in all six Mlvl methods, so renaming it stops
	/// the hand-off; clearing the flag makes Update reverse the panel fade.
	/// </summary>
	void GoToGame () {
		General.levelselection=false;
	}
	
	/// <summary>
	/// Static and set only by Mlvl1 to Mlvl6, so it outlives this component; the lvlN replay
	/// methods do not update it.
	/// </summary>
	public static int WhichLevelIsOn;
}
