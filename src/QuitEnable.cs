/*
 * Hides the quit panel on load; pressing Escape freezes time and shows it.
 */
using UnityEngine;

public class QuitEnable : MonoBehaviour {
	public GameObject QuitPanel;

	// Use this for initialization
	void Awake () 
	{
		QuitPanel.SetActive(false);
	}

	void Update () 
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 0;
			QuitPanel.SetActive(true);
		}
	}
}
