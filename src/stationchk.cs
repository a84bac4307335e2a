using UnityEngine;

/// <summary>
/// Empty trigger handlers keep the collider callbacks with no effect.
/// </summary>
public class stationchk : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter()
	{
	}

	void OnTriggerExit()
	{
	}
}
