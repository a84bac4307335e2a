/*
 * Ends the game when its trigger is entered: if either bus is assigned, it freezes time, shows the
 * fading object, sets the static end flag and deactivates each bus assigned.
 */
using UnityEngine;

public class gameend : MonoBehaviour
{
    public GameObject bus, buswhite;
    public GameObject fading;
    public static bool end;
    // Use this for initialization
    void Start()
    {
        fading.SetActive(false);
        end = false;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnTriggerEnter()
    {
        // Any collider entering fires this; only assigned references are tested.
        if (bus || buswhite)
        {
            Time.timeScale = 0;
            fading.SetActive(true);
            end = true;
            if (bus)
            {
                bus.SetActive(false);
            }
            if (buswhite)
            {
                buswhite.SetActive(false);
            }
        }
    }
}
