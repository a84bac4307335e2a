using UnityEngine;

public class LoadingScript : MonoBehaviour {

	private bool OnlyOnce =true;
	private bool OnlyOnce2 =true;

	/// <summary>
	/// Time.deltaTime scales with timeScale, so a paused game (0) would never fill the bar.
	/// </summary>
	void Start () {

		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {

		//fill up the slider then it will again invoke the game

		GetComponent<UnityEngine.UI.Image>().fillAmount += Time.deltaTime*0.09f;
	
		// At 0.09 per second, 0.8 is reached after about 8.9 s and 0.84 about 0.4 s later.
		if (OnlyOnce == true && GetComponent<UnityEngine.UI.Image>().fillAmount>= 0.8) {
		
			AdsManager.Instance.ShowInterstitial();

			OnlyOnce=false;
		}

		if (OnlyOnce2 == true && GetComponent<UnityEngine.UI.Image>().fillAmount>= 0.84) {
			
		
			OnlyOnce2 = false;
			
			Time.timeScale=1;

			Application.LoadLevelAsync("Mainscene");
		}
	
	}
}
