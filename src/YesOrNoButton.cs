/*
 * Buttons for the quit panel: Yes quits the app; No restores time scale and hides the parent
 * panel.
 */
using UnityEngine;

public class YesOrNoButton : MonoBehaviour {

	public bool YesButton;
	public bool NoButton;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(YesButton)
		{					
					// GetMouseButton is true on every frame the button is held, so this fires
					// while pressed over the texture.
					if(Input.GetMouseButton(0)==true && GetComponent<GUITexture>().HitTest(Input.mousePosition)==true)
					{
				print("INS");
						Application.Quit();
						
					}

		}

		if(NoButton)
		{				
			if(Input.GetMouseButton(0)==true && GetComponent<GUITexture>().HitTest(Input.mousePosition)==true)
			{
				Time.timeScale = 1;
				transform.parent.gameObject.SetActive(false);
			}
		}
		
	}
}
