using UnityEngine;

public class ending : MonoBehaviour
{
    public int end;
    public bool once;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Freezes the game after two separate entries.
        if (end == 2)
        {
            Time.timeScale = 0;
        }
    }

    void OnTriggerEnter()
    {
        // Blocks recounting until an exit resets it.
        if (!once)
        {
            end = end + 1;
            once = true;
        }
    }

    void OnTriggerExit()
    {
        once = false;
    }
}
