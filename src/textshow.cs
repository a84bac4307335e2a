/*
 * Sets the shared countdown in the static field time when the scene starts, choosing a length from
 * the HelperClass load flags. It hides the image, meter and pause objects until other code shows
 * them. Update does nothing.
 */
using UnityEngine;

public class textshow : MonoBehaviour {
	public GameObject textgas;
	public GameObject timetext;
	public GameObject passengertext;
	public GameObject fairtext;
	public GameObject bus;
	public GameObject energybar;
	public GameObject gas;
	public GameObject brake;
	public GameObject hbrake;
	public GameObject right;
	public GameObject left;
	public GameObject pause;
	public GameObject image;
	public GameObject image1;
	public GameObject image2;
	public GameObject meter;
	public GameObject meter1;
	bool timebool;
	public static float time;
	
	// Use this for initialization
	void Start () 
	{
		if(!HelperClass.showGUI)
			time = 1000;
		
		// The checks run in order and later flags overwrite earlier ones, so loaded6 (230) beats
		// loaded1 (150) when both are set. With showGUI true and no load flag set, time keeps the
		// value it held before, since it is static.
		if(HelperClass.loaded1 == true)
		{
			time = 150;
		}
		if(HelperClass.loaded2 == true)
		{
			time = 170;
		}
		if(HelperClass.loaded3 == true)
		{
			time = 220;
		}
		if(HelperClass.loaded4 == true)
		{
			time = 190;
		}
		if(HelperClass.loaded5 == true)
		{
			time = 210;
		}
		if(HelperClass.loaded6 == true)
		{
			time = 230;
		}
		timebool = false;
		image.SetActive(false);
		image1.SetActive(false);
		image2.SetActive(false);
		meter.SetActive(false);
		meter1.SetActive(false);
		pause.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
