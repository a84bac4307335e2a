/*
 * Provides handlers for the horn and camera buttons. The camera button swaps between the shared
 * vehicle camera and the top camera of the bus that currently accepts input.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	/// <summary>
	/// The shared camera whose active state decides which way each camera toggle goes.
	/// </summary>
	public GameObject RCCCameraObj;
	/// <summary>
	/// TopCam1 to TopCam3 pair with Bus1 to Bus3 by number.
	/// </summary>
	public GameObject TopCam1;
	public GameObject TopCam2;
	public GameObject TopCam3;

	public GameObject Bus1;
	public GameObject Bus2;
	public GameObject Bus3;

	public void HornSound(){

		// Needs a SoundEffectsHelper whose Awake has already run, because Instance stays null
		// until then.
		SoundEffectsHelper.Instance.HornSoundEffect();

	}

	public void CameraButton() {
		//Activating BUS 1 Camera

		if (Bus1.GetComponent<RCCCarControllerV2>().canControl == true) {
			// When the shared camera is active, a press shows the top view. The next press
			// restores the shared camera, so two presses return to the starting view.
			if (RCCCameraObj.activeInHierarchy == true) {

				RCCCameraObj.gameObject.SetActive (false);
				TopCam1.gameObject.SetActive (true); 
			} 
			else {

				TopCam1.gameObject.SetActive (false); 
				RCCCameraObj.gameObject.SetActive (true); 
			}

		}
		//Activating BUS2 CAmera
		else if (Bus2.GetComponent<RCCCarControllerV2>().canControl == true) {

			if (RCCCameraObj.activeInHierarchy == true) {

				RCCCameraObj.gameObject.SetActive (false);
				TopCam2.gameObject.SetActive (true); 
			} 
			else {

				TopCam2.gameObject.SetActive (false); 
				RCCCameraObj.gameObject.SetActive (true); 
			}

			}   //Activating BUS3 camera
				// This check is not part of the else-if chain above, so it runs whatever the first
				// two buses report.
				if (Bus3.GetComponent<RCCCarControllerV2>().canControl == true) {

					if (RCCCameraObj.activeInHierarchy == true) {

						RCCCameraObj.gameObject.SetActive (false);
						TopCam3.gameObject.SetActive (true); 
					} else {

						TopCam3.gameObject.SetActive (false); 
						RCCCameraObj.gameObject.SetActive (true); 				

			}

		} 
	}
}
