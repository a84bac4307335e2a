/*
 * Holds static flags shared by all code: six level flags, six loaded flags, a GUI flag and a bus
 * counter; the component's Start and Update do nothing.
 */
using UnityEngine;

public class HelperClass : MonoBehaviour {

    public static bool lvl1;
    public static bool lvl2;
    public static bool lvl3;
    public static bool lvl4;
    public static bool lvl5;
    public static bool lvl6;

    public static bool loaded1;
    public static bool loaded2;
    public static bool loaded3;
    public static bool loaded4;
    public static bool loaded5;
    public static bool loaded6;
    public static bool showGUI;

	public static int BusCounter;



	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
