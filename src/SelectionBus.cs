/*
 * Runs a bus-selection screen. OnGUI draws next, previous and select buttons in a 1280x800 layout
 * scaled to the screen, and the first two cycle BusCounter through 1 to 3. Update eases this
 * object toward the viewpoint matching BusCounter. Select hands the counter to HelperClass, aims
 * the bus camera, hides the menu and deactivates this object. Start calls DeativeControlGui to
 * hide the driving HUD and lock all three buses; ActiveControlGui undoes that for the bus matching
 * BusCounter, then schedules ActiveGuiAgain one second later.
 */
using UnityEngine;

public class SelectionBus : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several instances exist the one that awoke last is held here.
    /// </summary>
    public static SelectionBus Instance;
    public GameObject MapObj;
    public GameObject KMH;
    public GameObject RPM;
    public GameObject Fuel;
    /// <summary>
    /// Reference resolution the GUI rects are authored in; OnGUI divides the screen size by these,
    /// so a 1920x1200 screen gives a scale of 1.5 on both axes.
    /// </summary>
    float native_width = 1280f;
    float native_height = 800f;

    public GUIStyle next;
    public GUIStyle previous;
    public GUIStyle select;

    /// <summary>
    /// These rects are in the 1280x800 layout, not screen pixels, because OnGUI applies a scaling
    /// GUI.matrix before drawing them.
    /// </summary>
    public Rect nextR;
    public Rect previousR;
    public Rect selectR;

    /// <summary>
    /// Viewpoints that Update moves this object toward, one for each BusCounter value.
    /// </summary>
    public Transform bus01Point;
    public Transform bus02Point;
    public Transform bus03Point;

    public GameObject bus;
    public GameObject busCam;
    public GameObject minimap;

    public GameObject MainMenuAd;

    public bool showGUI;

    public GameObject Bus1;
    public GameObject Bus2;
    public GameObject Bus3;

    public GameObject GameMusic;

    public GameObject RCCCanvasObj;
    public GameObject pause;

    /// <summary>
    /// Selected bus, 1 to 3. Start resets it to 1, the buttons wrap it inside that range, and
    /// Update treats 0 like 1.
    /// </summary>
    public int BusCounter = 1;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Walks RCCCanvasObj's direct children and one level of grandchildren only. Image children are
    /// made transparent rather than disabled; their Image children also go transparent, while Text
    /// and other grandchildren are deactivated. Top-level Text children only have the component
    /// disabled, and deeper levels are untouched.
    /// </summary>
    public void DeativeControlGui()
    {
        for (int i = 0; i < RCCCanvasObj.transform.childCount; i++)
        {
            if (RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>() != null)
            {
                Color color = RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().color;
                color.a = 0;
                RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().color = color;

                if (RCCCanvasObj.transform.GetChild(i).transform.childCount > 0)
                {
                    for (int a = 0; a < RCCCanvasObj.transform.GetChild(i).transform.childCount; a++)
                    {
                        if (RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>() != null)
                        {
                            color = RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>().color;
                            color.a = 0;
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>().color = color;
                        }
                        else if (RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Text>() != null)
                        {
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Text>().gameObject.SetActive(false);
                        }
                        else
                        {
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).gameObject.SetActive(false);
                        }
                    }
                }               

            }
            else if(RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>() != null)
            {
                RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().enabled = false;
            }
        }
        MapObj.gameObject.SetActive(false);
        // The pause control is hidden through alpha only and stays active.
        pause.GetComponent<UITexture>().alpha = 0;


        // Turning off both steering-wheel input and canControl on all three buses leaves none
        // drivable while the menu shows.
        Bus1.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        Bus2.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        Bus3.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

        Bus1.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
        Bus2.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
        Bus3.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
    }

    /// <summary>
    /// Restores alpha 1 and reactivates the same children DeativeControlGui hid, then gives control
    /// only to the bus matching BusCounter.
    /// </summary>
    public void ActiveControlGui()
    {
        pause.GetComponent<UITexture>().alpha = 1;
        pause.gameObject.SetActive(true);

        for (int i = 0; i < RCCCanvasObj.transform.childCount; i++)
        {
            if (RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>() != null)
            {
                Color color = RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().color;
                color.a = 1;
                RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().color = color;

                if (RCCCanvasObj.transform.GetChild(i).transform.childCount > 0)
                {
                    for (int a = 0; a < RCCCanvasObj.transform.GetChild(i).transform.childCount; a++)
                    {
                        if (RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>() != null)
                        {
                            color = RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>().color;
                            color.a = 1;
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Image>().color = color;
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).gameObject.SetActive(true);
                        }
                        else if (RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Text>() != null)
                        {
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).GetComponent<UnityEngine.UI.Text>().gameObject.SetActive(true);
                        }
                        else
                        {
                            RCCCanvasObj.transform.GetChild(i).transform.GetChild(a).gameObject.SetActive(true);
                        }
                    }
                }

            }
            else if (RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>() != null)
            {
                // A top-level Text named "Time" stays disabled when the HUD returns.
                if (RCCCanvasObj.transform.GetChild(i).gameObject.name != "Time")
                {
                    RCCCanvasObj.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().enabled = true;
                }
            }
        }
        MapObj.gameObject.SetActive(true);


        // Bus3's steering-wheel input is turned back on only in the BusCounter 3 branch.
        Bus1.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        Bus2.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;



        // Each branch disables canControl and deactivates the first child of the two unselected
        // buses, then enables the chosen bus and stores it in General.bus. A BusCounter outside 1
        // to 3 gives no bus control and leaves General.bus unchanged.
        if (BusCounter == 1)
        {
            Bus2.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus2.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus3.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus3.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus1.gameObject.GetComponent<RCCCarControllerV2>().canControl = true;
            Bus1.gameObject.GetComponent<RCCCarControllerV2>().dashBoard = true;
            General.bus = Bus1;

        }
        else if (BusCounter == 2)
        {
            Bus1.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus1.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus3.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus3.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus2.gameObject.GetComponent<RCCCarControllerV2>().canControl = true;
            Bus2.gameObject.GetComponent<RCCCarControllerV2>().dashBoard = true;
            General.bus = Bus2;
        }
        else if (BusCounter == 3)
        {
            Bus1.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus1.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus2.gameObject.GetComponent<RCCCarControllerV2>().canControl = false;
            Bus2.gameObject.GetComponent<RCCCarControllerV2>().dashBoard = false;
            Bus2.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            Bus3.gameObject.GetComponent<RCCCarControllerV2>().canControl = true;
            Bus3.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Bus3.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            
            General.bus = Bus3;
        }

        // The speed and fuel displays come back one second after the rest of the HUD, through
        // ActiveGuiAgain.
        Invoke("ActiveGuiAgain", 1);
    }

    void ActiveGuiAgain()
    {
        KMH.gameObject.SetActive(true);
        Fuel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the HUD and locks the buses before the selection menu is shown.
    /// </summary>
    void Start()
    {
        DeativeControlGui();

        showGUI = true;
        BusCounter = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp with factor 5 * deltaTime closes a fixed share of the remaining gap each frame, so
        // the motion eases out; at 60 fps that is about 8% per frame. Below 5 fps the factor
        // passes 1 and Lerp clamps, so the transform snaps.
        if (BusCounter == 1 || BusCounter == 0)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, bus01Point.transform.rotation, 5.0f * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, bus01Point.transform.position, 5.0f * Time.deltaTime);
        }
        else if(BusCounter == 2)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, bus02Point.transform.rotation, 5.0f * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, bus02Point.transform.position, 5.0f * Time.deltaTime);
        }
        else if(BusCounter == 3)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, bus03Point.transform.rotation, 5.0f * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, bus03Point.transform.position, 5.0f * Time.deltaTime);
        }
     
    }

    void OnGUI()
    {
        // Screen.width is an int, but dividing by the float field gives a fractional scale.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;

        // Scales x and y separately, so on screens not in a 16:10 ratio the buttons stretch.
        GUI.matrix = Matrix4x4.TRS(Vector2.zero, Quaternion.identity, new Vector3(rx, ry, 1));

        if (showGUI)
        {
            // Set every GUI pass, so MainMenuAd follows showGUI.
            MainMenuAd.SetActive(true);
            if (GUI.Button(nextR, string.Empty, next))
            {
                // Wraps forward, so 3 becomes 4 and then 1; the previous button likewise turns 1
                // into 0 and then 3.
                BusCounter++;
                if (BusCounter > 3)
                {
                    BusCounter = 1;
                }
                print("Bus Counter: " + BusCounter);
            }
            if (GUI.Button(previousR, string.Empty, previous))
            {
                BusCounter--;
                if (BusCounter < 1)
                {
                    BusCounter = 3;
                }
                print("Bus Counter: " + BusCounter);
            }
            if (GUI.Button(selectR, string.Empty, select))
            {
                GameMusic.gameObject.SetActive(false);
                if (MainMenuAd != null) { MainMenuAd.SetActive(false); }
               
                // The counter and the level-selection flag are handed over before this object
                // deactivates itself.
                HelperClass.BusCounter = BusCounter;
                General.levelselection = true;

                if (BusCounter == 1)
                {
                    // A bus is looked up by name only when none is assigned; if one is already
                    // set, the camera's playerCar is left as it was. If Find returns null, reading
                    // bus.transform throws.
                    if (bus == null)
                    {
                        bus = GameObject.Find("BusWhite");
                        busCam.GetComponent<RCCCarCamera>().playerCar = bus.transform;
                    }
                 }
                 else if (BusCounter == 2)
                 {
                    if (bus == null)
                    {
                        bus = GameObject.Find("Bus");
                        busCam.GetComponent<RCCCarCamera>().playerCar = bus.transform;
                    }
                 }
                 else if (BusCounter == 3)
                 {
                    if (bus == null)
                    {
                        bus = GameObject.Find("BusRed");
                        busCam.GetComponent<RCCCarCamera>().playerCar = bus.transform;
                    }
                 }

                 // The bus camera starts rendering only once a bus is chosen.
                 busCam.GetComponent<Camera>().enabled = true;

                showGUI = false;
                HelperClass.showGUI = true;
                // Deactivating this object stops its Update and OnGUI, so the menu stops drawing
                // and the easing ends.
                gameObject.SetActive(false);
            }
        }
        else
        {
            // Keeps the menu's MainMenuAd hidden once selection is done.
            MainMenuAd.SetActive(false);
        }
    }
}
