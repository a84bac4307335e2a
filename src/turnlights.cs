/*
 * Blinks eight lights together, using timer as a ramp. The lights stay on while timer climbs past
 * 1 and off while it falls below 0.5. The decreasing flag picks the direction and is public, so
 * its starting value can come from the inspector.
 */
using UnityEngine;

public class turnlights : MonoBehaviour {
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	public GameObject t4;
	public GameObject t5;
	public GameObject t6;
	public GameObject t7;
	public GameObject t8;

	public float timer;
	public bool decreasing;

	// Use this for initialization
	void Start ()
	{
		timer = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (decreasing == false)
		{
			t1.GetComponent<Light>().enabled = true;
			t2.GetComponent<Light>().enabled = true;
			t3.GetComponent<Light>().enabled = true;
			t4.GetComponent<Light>().enabled = true;
			t5.GetComponent<Light>().enabled = true;
			t6.GetComponent<Light>().enabled = true;
			t7.GetComponent<Light>().enabled = true;
			t8.GetComponent<Light>().enabled = true;
		}
		if(decreasing==false)
		{
			// After Start, timer rises from 0, so the first on phase lasts about 1 s. Later on
			// phases start near 0.5, so they and every off phase last about 0.5 s.
			timer+=Time.deltaTime;
		}
		
		// In the frame where timer passes 1, the lights were just enabled above, and disabling
		// them here wins. Setting decreasing also makes the block below subtract in this same
		// frame.
		if(timer>1)
		{
			t1.GetComponent<Light>().enabled = false;
			t2.GetComponent<Light>().enabled = false;
			t3.GetComponent<Light>().enabled = false;
			t4.GetComponent<Light>().enabled = false;
			t5.GetComponent<Light>().enabled = false;
			t6.GetComponent<Light>().enabled = false;
			t7.GetComponent<Light>().enabled = false;
			t8.GetComponent<Light>().enabled = false;
			decreasing = true;
		}
		
		if(decreasing == true)
		{
			timer-=Time.deltaTime;
			if(timer < 0.5f)
			{
				decreasing = false;
			}
		}
	}
}
