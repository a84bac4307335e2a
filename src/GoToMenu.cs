using UnityEngine;

/// <summary>
/// Forces normal time speed and opens the main scene 6 seconds after this scene starts.
/// </summary>
public class GoToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        Invoke("LoadMenu",6f);
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reapplied each frame so a paused timescale set elsewhere cannot stall the Invoke delay.
        Time.timeScale = 1;
	}

    void LoadMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevelAsync("Mainscene");
    }
}
