/*
 * Runs one bus stop: it finds the bus the player controls, makes the stop's trigger mesh blink,
 * moves passengers between the stop and the bus, and keeps static passenger and fare counts shared
 * by every stop. OnTriggerStay does the work while the bus is slow inside the trigger. At station1
 * it walks three waiting persons onto the bus one after another. At the other stations it spawns
 * clones of them, once, at the leaving point. Update counts boarders by watching them turn
 * inactive, walks the spawned leavers to objreaching and changes the passenger count by station
 * flag. Start must run first, since it fills obj and the animators from persons; Level and
 * ActiveEndingPointAgain run later through Invoke and hand off to Levelselection.
 */
using UnityEngine;
using UnityEngine.UI;
public class General : MonoBehaviour
{
   
    /// <summary>
    /// Gates the spawning of leavers in OnTriggerStay so clones are made only the first time; Start
    /// sets it back to true.
    /// </summary>
    private bool onlyonce = true;
	/// <summary>
	/// Makes the control lock and the hiding of gas and brake happen only on the first frame
	/// persons[0] reaches the bus.
	/// </summary>
	public bool once = true;
	public bool flag = true;
    private float dropTimer = 1f;

   
    public GameObject CollisionObj;
    
	/// <summary>
	/// Static, so every stop shares the same current bus; Update sets it each frame and keeps the
	/// old value when no bus is controllable.
	/// </summary>
	public static GameObject bus;

    public  GameObject busstopcol;

	
	/// <summary>
	/// Spawn point for leaving passengers, looked up by tag in Update; OnTriggerStay reads its
	/// position, so it must already be found when the bus stops here.
	/// </summary>
	public GameObject leavingpeople;
    /// <summary>
    /// Target the spawned leavers walk to at 2 units per second; each one is deactivated on
    /// reaching it.
    /// </summary>
    public GameObject objreaching;
	public GameObject people;
    /// <summary>
    /// Start fills the first three slots from persons, so it needs at least three entries;
    /// OnTriggerStay clones its leavers from these.
    /// </summary>
    public Transform[] obj;
	/// <summary>
	/// Flare1 to Flare1111 are clones spawned as leaving passengers; they stay null until
	/// OnTriggerStay creates them, which is why each use in Update tests for null first.
	/// </summary>
	public Transform Flare1;
    public Transform Flare11;
    public Transform Flare111;
    public Transform Flare1111;
   
	
	/// <summary>
	/// Filled in Start with every object tagged Player; Update reads entries 0 and 1 directly, so
	/// at least two are needed.
	/// </summary>
	public GameObject[] buses;

    /// <summary>
    /// Counts down from 4 seconds; while it is not negative alpha grows, and when it runs out both
    /// reset, so the stop's mesh fades in and then blinks every four seconds.
    /// </summary>
    public float timer;
    float alpha;
	/// <summary>
	/// Static counts shared by all stops; each boarding person adds 1 passenger and 10 to Fair, so
	/// three boarders give 3 and 30.
	/// </summary>
	public static int passengers;
	public static int Fair;
	/// <summary>
	/// Set in Update to 0 when bus 0 is controllable and to 1 when bus 1 is.
	/// </summary>
	public static int activebus;



    /// <summary>
    /// Start binds anim0 to anim2 to the waiting persons; OnTriggerStay rebinds them, and anim3, to
    /// the spawned clones, so later walk flags drive the clones.
    /// </summary>
    public Animator anim0;
    public Animator anim1;
    public Animator anim2;
    public Animator anim3;


    /// <summary>
    /// The three waiting passengers boarded at station1, in order 0, 1, 2.
    /// </summary>
    public Transform[] persons;
    public Transform bustrans;
    


	// Use this for initialization
    void Start()
    {
		
		picked = false;
		
        levelselection = false;
        reached = false;
		// Statics keep their values across scenes, so each stop clears the shared counts when it
		// starts.
		passengers = 0;

        buses = GameObject.FindGameObjectsWithTag("Player");
        alpha = 0;       
        
        timer = 4;
        

		Fair = 0;
		passengers = 0;
        // Copies persons into obj so the leavers spawned later are clones of the same characters.
        for (int i = 0; i < 3; i++)
        {
            obj[i] = persons[i].transform;          
        }

        anim0 = persons[0].gameObject.GetComponent<Animator>();
        
        anim1 = persons[1].gameObject.GetComponent<Animator>();

        anim2 = persons[2].gameObject.GetComponent<Animator>();


		
		// Points busstopcol at this stop's own object, overriding any Inspector value, so Update
		// tints this stop's mesh.
		busstopcol=this.gameObject;
        onlyonce = true;

	
    }

    void Update()
    {


        // When more than one bus is controllable, the last one in the array wins.
        for (int i = 0; i < buses.Length; i++)
        {

			if (buses[i].GetComponent<RCCCarControllerV2>().canControl == true)
            {
				bus = buses [i];          
            }
			
		}

		if(bus){
			bustrans = bus.transform;
		}

        // Reading material gives this renderer its own material instance, so the fade changes only
        // this stop.
        busstopcol.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, alpha);

		

		//People should follow the white bus
		if (buses [0].GetComponent<RCCCarControllerV2>().canControl == true) {

			// Moves the object tagged bus leaving point onto the white bus's point, so anything
			// using that tag follows the white bus too.
			leavingpeople = GameObject.FindGameObjectWithTag("buswhite leaving point");
			GameObject.FindGameObjectWithTag ("bus leaving point").transform.position = leavingpeople.transform.position;
			activebus = 0;
			if(flag){
			if(bus != null){
				
				flag = false;
				
			}
				
			}
			
		} else if (buses [1].GetComponent<RCCCarControllerV2>().canControl == true) {
			leavingpeople = GameObject.FindGameObjectWithTag("bus leaving point");
			activebus = 1;
			if(flag){
			if(bus != null){
				
				flag = false;
				
			}
			}
		}




		// Example: at 60 frames per second alpha reaches about 1 after some 20 frames, holds there
		// until the four seconds are up, then drops to 0.
		if (timer >= 0) {
			timer -= Time.deltaTime;
			if(alpha<=1){
				alpha+=0.05f;
			}
			}else{
									
			timer=4f;
			alpha =0f;			
			}

		


        
        

        // OnTriggerStay deactivates a person on boarding; the added flags make each count only
        // once, although the person stays inactive.
        if (persons[0].gameObject.activeInHierarchy == false && added1==false)
        {
            passengers++;
            Fair += 10;
            added1 = true;
        
		}

        if (persons[1].gameObject.activeInHierarchy == false && added2 == false)
        {
            passengers++;
            Fair += 10;
            added2 = true;

		}

        // The third person going inactive means the whole group is on board.
        if (persons[2].gameObject.activeInHierarchy == false && added3 == false)
        {
            passengers++;
            Fair += 10;
            added3 = true;
           
            reached = true;

            



            // At station1 control is also handed back here, not only in OnTriggerStay.
            if(station1)
            {
		
                bus.GetComponent<RCCCarControllerV2>().canControl = true;
                picked = true;
            }



		}



        // Drop-off logic for every other station, where Flare1 is the single leaver always
        // spawned.
        if (!station1)
        {


            // Runs a frame after Flare1 is deactivated below, since this test comes first;
            // subtracted makes it a single decrement, and it is skipped if a station6 check below
            // has already set subtracted.
            if (Flare1 != null && Flare1.gameObject.activeInHierarchy == false && subtracted == false)
            {
                passengers--;
                subtracted = true;
                picked = true;
                bus.GetComponent<RCCCarControllerV2>().canControl = true;
            }

            // MoveTowards lands exactly on the target, so the equality test below becomes true
            // once the distance is covered.
            if (Flare1 != null && Flare1.transform.position != objreaching.transform.position)
            {
                Flare1.transform.position = Vector3.MoveTowards(Flare1.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                Flare1.transform.LookAt(objreaching.transform);
                anim0.SetBool("walk", true);

            }
            // The activeSelf test keeps this from repeating every frame.
            if (Flare1 != null && Flare1.gameObject.activeSelf && Flare1.transform.position == objreaching.transform.position)
            {
                Flare1.gameObject.SetActive(false);
                bus.GetComponent<RCCCarControllerV2>().canControl = true;
                
            }



            // Station6 halves the count once the second leaver is gone, whichever leaver went
            // first; with integer division 5 becomes 2.
            if (station6)
            {
                // Because this also sets subtracted, the decrement for Flare1 above no longer runs
                // if Flare11 is gone before Flare1.
                if (Flare11 != null && Flare11.gameObject.activeInHierarchy == false && counted == false)
                {

                    passengers /= 2;
                    subtracted = true;
                    counted = true;
                }


                if (Flare11 != null && Flare11.transform.position != objreaching.transform.position)
                {
                    Flare11.transform.position = Vector3.MoveTowards(Flare11.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare11.transform.LookAt(objreaching.transform);
                    anim1.SetBool("walk", true);

                }
                if (Flare11 != null && Flare11.gameObject.activeSelf && Flare11.transform.position == objreaching.transform.position)
                {
                    Flare11.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                    
                }



                // Only sets subtracted, which blocks the decrement for Flare1 without changing the
                // count.
                if (Flare111 != null && Flare111.gameObject.activeInHierarchy == false && subtracted == false)
                {

                    subtracted = true;
                }


                if (Flare111 != null && Flare111.transform.position != objreaching.transform.position)
                {
                    Flare111.transform.position = Vector3.MoveTowards(Flare111.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare111.transform.LookAt(objreaching.transform);
                    anim2.SetBool("walk", true);

                }
                if (Flare111 != null && Flare111.gameObject.activeSelf && Flare111.transform.position == objreaching.transform.position)
                {
                    Flare111.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                   

                }

                if (Flare1111 != null && Flare1111.gameObject.activeInHierarchy == false && subtracted == false)
                {

                    subtracted = true;
                }


                if (Flare1111 != null && Flare1111.transform.position != objreaching.transform.position)
                {
                    Flare1111.transform.position = Vector3.MoveTowards(Flare1111.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare1111.transform.LookAt(objreaching.transform);
                    anim3.SetBool("walk", true);

                }
                if (Flare1111 != null && Flare1111.gameObject.activeSelf && Flare1111.transform.position == objreaching.transform.position)
                {
                    Flare1111.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                   

                }

            }

            // Stations 2 to 5 and 7 share one behaviour: once Flare11 is gone the count becomes 1
            // whatever it was, for example 3 becomes 1.
            if (station7 || station5 || station4 || station3 || station2)
            {



                if (Flare11 != null && Flare11.gameObject.activeInHierarchy == false && counted == false)
                {
                    passengers = 1;
                    if (people)
                    {
                        people.SetActive(false);
                    }
                    subtracted = true;
                    counted = true;
                }

                if (Flare11 != null && Flare11.transform.position != objreaching.transform.position)
                {
                    Flare11.transform.position = Vector3.MoveTowards(Flare11.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare11.transform.LookAt(objreaching.transform);
                    anim1.SetBool("walk", true);

                }
                if (Flare11 != null && Flare11.gameObject.activeSelf && Flare11.transform.position == objreaching.transform.position)
                {
                    Flare11.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                   

                }

                if (Flare111 != null && Flare111.gameObject.activeInHierarchy == false && subtracted == false)
                {

                }


                if (Flare111 != null && Flare111.transform.position != objreaching.transform.position)
                {
                    Flare111.transform.position = Vector3.MoveTowards(Flare111.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare111.transform.LookAt(objreaching.transform);
                    anim2.SetBool("walk", true);

                }
                if (Flare111 != null && Flare111.gameObject.activeSelf && Flare111.transform.position == objreaching.transform.position)
                {
                    Flare111.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                   

                }



                if (Flare1111 != null && Flare1111.gameObject.activeInHierarchy == false && subtracted == false)
                {

                }


                if (Flare1111 != null && Flare1111.transform.position != objreaching.transform.position)
                {
                    Flare1111.transform.position = Vector3.MoveTowards(Flare1111.transform.position, objreaching.transform.position, 2 * Time.deltaTime);
                    Flare1111.transform.LookAt(objreaching.transform);
                    anim3.SetBool("walk", true);

                }
                if (Flare1111 != null && Flare1111.gameObject.activeSelf && Flare1111.transform.position == objreaching.transform.position)
                {
                    Flare1111.gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                    // At these stations picked is set when the last leaver reaches the target.
                    picked = true;
                   

                }


            }





        }

        // At station1 the people object appears once all three have boarded.
        if (station1 && added3)
        {

            if (people)
            {
                people.SetActive(true);
            }
        }


       






        if (station6 && leave)
        {









        }
        // leave is set by OnTriggerStay, so at station7 the bus is emptied as soon as it has
        // slowed at the stop.
        if (station7 && leave)
        {
            if (people)
            {
                people.SetActive(false);
            }
            passengers = 0;

        }







    }



    
    
    /// <summary>
    /// Set once the bus has been slow inside the trigger; nothing in this class clears it.
    /// </summary>
    public bool leave;
	public bool added1;
	public bool added2;
	public bool added3;
	/// <summary>
	/// One-shot guards for the passenger count changes Update makes as leavers disappear.
	/// </summary>
	public bool subtracted;
	public bool counted;


    /// <summary>
    /// Station flags choose which branch Update and OnTriggerStay run: station1 boards passengers,
    /// the others drop them off.
    /// </summary>
    public bool station1;
    public bool station2;
    public bool station3;
    public bool station4;
    public bool station5;
    public bool station6;

	public bool station7;
    public bool reached;

    public static bool levelselection;
	public bool picked;
    /// <summary>
    /// Controls hidden while passengers board at station1 and shown again when the third one is on.
    /// </summary>
    public GameObject gas;
    public GameObject brake;

	
	
	
	/// <summary>
	/// Runs every physics step for each collider inside the trigger and reads the static bus, not
	/// col, so bus must be set before anything enters.
	/// </summary>
	void OnTriggerStay(Collider col)
    {

		// Below speed 5 passengers move; at 5 or above the walk animations stop.
		if (bus.GetComponent<RCCCarControllerV2>().speed < 5)
        {

			
            
            if (station1)
            {

                anim0.SetBool("walk", true);
                // Each person walks 3 units per second to the bus; the next one moves only on
                // frames where the previous one sits on the bus position, which relies on the bus
                // staying put once control is removed.
                persons[0].transform.position = Vector3.MoveTowards(persons[0].transform.position, bustrans.position, 3*Time.deltaTime);

                
                if (persons[0].transform.position == bustrans.position)
                {
                    persons[0].gameObject.SetActive(false);

                    if (once)
                    {
                        bus.GetComponent<RCCCarControllerV2>().canControl = false;
                        gas.SetActive(false);
                        brake.SetActive(false);
                        once = false;
                       
                        
                        
                    }
                    
                    anim1.SetBool("walk", true);
                    persons[1].transform.position = Vector3.MoveTowards(persons[1].transform.position, bustrans.position, 3 * Time.deltaTime);
                }
                if (persons[1].transform.position == bustrans.position)
                {
                    persons[1].gameObject.SetActive(false);
                
                    anim2.SetBool("walk", true);
                    persons[2].transform.position = Vector3.MoveTowards(persons[2].transform.position, bustrans.position, 3 * Time.deltaTime);
                }
                // The activeSelf test makes this block run once.
                if (persons[2].gameObject.activeSelf && persons[2].transform.position == bustrans.position)
                {
                    persons[2].gameObject.SetActive(false);
                    bus.GetComponent<RCCCarControllerV2>().canControl = true;
                    gas.SetActive(true);
                    brake.SetActive(true);
                    picked = true;
                    // Two seconds later ActiveEndingPointAgain tells Levelselection to activate
                    // this level's next station.
                    Invoke("ActiveEndingPointAgain",2f);
                }
            
            }


		
			// Set on every slow physics step, whatever the station.
			leave = true;
		

			// The stop object's name picks which level flag is raised; any other name skips both
			// that and the leaver spawn.
			if (this.gameObject.name == "busstopcol" || this.gameObject.name == "busstopcol (1)" || this.gameObject.name == "busstopcol (2)" || this.gameObject.name == "busstopcol (3)" || this.gameObject.name == "busstopcol (4)" || this.gameObject.name == "busstopcol (5)")
            {
                if (this.gameObject.name == "busstopcol")
                {
                    // Invoke is scheduled again on every qualifying physics step; each call only
                    // sets the same flags again.
                    Invoke("Level1", 2f);
				}


				else if (this.gameObject.name == "busstopcol (1)")
                {
                    Invoke("Level2", 2f);
				}

				else if (this.gameObject.name == "busstopcol (2)")
                {
                    Invoke("Level3", 2f);
				}

				else if (this.gameObject.name == "busstopcol (3)")
                {
                    Invoke("Level4", 2f);
				}

				else if (this.gameObject.name == "busstopcol (4)")
                {
                    Invoke("Level5", 2f);
				}

				else if (this.gameObject.name == "busstopcol (5)")
                {
                    Invoke("Level6", 2f);
				}


			


				// Drop-off stops spawn leavers only once; station1 never spawns any.
				if (onlyonce && !station1) {


					// The loop runs once, for obj[0].
					for (int i = 0; i < 1; i++) {


						
                        // Instantiate copies the source's active state, so the clone is activated
                        // explicitly.
                        Transform go = Instantiate(obj[i]) as Transform;
                        this.Flare1 = go;
						go.gameObject.SetActive(true);
                        go.transform.position = leavingpeople.transform.position;
                        // Subtracts 1 from each scale axis, for example a scale of 2 becomes 1.
                        go.gameObject.transform.localScale -= new Vector3(1, 1, 1);
						// Rebinding anim0 makes Update's walk flag drive this clone instead of the
						// waiting person.
						anim0 = go.gameObject.GetComponent<Animator>();
                        onlyonce = false;



                        if (station7 || station5 || station4 || station3 || station2)
                        {
                            
                            // Three more leavers from obj[1], obj[2] and obj[0]: one offset 1 to 2
                            // units toward positive x and z, one on the point, one offset toward
                            // negative x and z, so they do not overlap.
                            Transform go2 = Instantiate(obj[1]) as Transform;
                            Transform go3 = Instantiate(obj[2]) as Transform;
                            Transform go4 = Instantiate(obj[0]) as Transform;
                            go2.gameObject.SetActive(true);
                            go3.gameObject.SetActive(true);
                            go4.gameObject.SetActive(true);
                            this.Flare11 = go2;
                            this.Flare111 = go3;
                            this.Flare1111 = go4;
                            go2.transform.position = new Vector3(leavingpeople.transform.position.x+Random.Range(1f,2f), leavingpeople.transform.position.y, leavingpeople.transform.position.z+Random.Range(1f,2f));
                            go3.transform.position = leavingpeople.transform.position;
                            go4.transform.position = new Vector3(leavingpeople.transform.position.x - Random.Range(1f, 2f), leavingpeople.transform.position.y, leavingpeople.transform.position.z - Random.Range(1f, 2f));
                            go2.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            go3.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            go4.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            anim1 = go2.gameObject.GetComponent<Animator>();
                            anim2 = go3.gameObject.GetComponent<Animator>();
                            anim3 = go4.gameObject.GetComponent<Animator>();

                        }


                        // Station6 spawns the same three extra leavers; Update then changes the
                        // count differently for them.
                        if (station6)
                        {
                            Transform go2 = Instantiate(obj[1]) as Transform;
                            Transform go3 = Instantiate(obj[2]) as Transform;
                            Transform go4 = Instantiate(obj[0]) as Transform;
                            go2.gameObject.SetActive(true);
                            go3.gameObject.SetActive(true);
                            go4.gameObject.SetActive(true);
                            this.Flare11 = go2;
                            this.Flare111 = go3;
                            this.Flare1111 = go4;
                            go2.transform.position = new Vector3(leavingpeople.transform.position.x + Random.Range(1f, 2f), leavingpeople.transform.position.y, leavingpeople.transform.position.z + Random.Range(1f, 2f));
                            go3.transform.position = leavingpeople.transform.position;
                            go4.transform.position = new Vector3(leavingpeople.transform.position.x - Random.Range(1f, 2f), leavingpeople.transform.position.y, leavingpeople.transform.position.z - Random.Range(1f, 2f));
                            go2.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            go3.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            go4.gameObject.transform.localScale -= new Vector3(1, 1, 1);
                            anim1 = go2.gameObject.GetComponent<Animator>();
                            anim2 = go3.gameObject.GetComponent<Animator>();
                            anim3 = go4.gameObject.GetComponent<Animator>();
                        }
                    }


				
				
				}
			}

      
        }
        else
        {
			
            // anim3 keeps its walk flag here.
            anim0.SetBool("walk", false);
            anim1.SetBool("walk", false);
            anim2.SetBool("walk", false);


        }


    }



    
   



   
    //the methods used in the forced level selection of the player when such a situation arises

    void Level1()
    {
	// Level1 to Level6 run through Invoke, set the matching Levelselection flag and mark picked.
	Levelselection.lvl1bool=true;
        picked = true;

    }
    void Level2()
    {
	Levelselection.lvl2bool=true;
        picked = true;

    }
    void Level3()
    {
	Levelselection.lvl3bool=true;
        picked = true;

    }
    void Level4()
    {
	Levelselection.lvl4bool=true;
        picked = true;  

    }
    void Level5()
    {
	Levelselection.lvl5bool=true;
        picked = true; 

    }
    void Level6()
    {
	Levelselection.lvl6bool=true;
        picked = true;
    }

    /// <summary>
    /// Dispatches on Levelselection.WhichLevelIsOn; values outside 1 to 6 do nothing.
    /// </summary>
    void ActiveEndingPointAgain ()
    {

        if (Levelselection.WhichLevelIsOn == 1)
        {
            Levelselection.Instance.ActiveStation1();
        }
        
        else if (Levelselection.WhichLevelIsOn == 2)
        {

            print("Station 2");
            Levelselection.Instance.ActiveStation2();
        }

        else if (Levelselection.WhichLevelIsOn == 3)
        {
            Levelselection.Instance.ActiveStation3();
        }

        else if (Levelselection.WhichLevelIsOn == 4)
        {
            Levelselection.Instance.ActiveStation4();
        }

        else if (Levelselection.WhichLevelIsOn == 5)
        {
            Levelselection.Instance.ActiveStation5();
        }

		else if (Levelselection.WhichLevelIsOn == 6)
        {
            Levelselection.Instance.ActiveStation6();
        }


       

    }
}
