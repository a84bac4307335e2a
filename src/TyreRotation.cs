using UnityEngine;

/// <summary>
/// Makes this object follow the Tyre's world rotation every frame. Tyre must be assigned.
/// </summary>
public class TyreRotation : MonoBehaviour {

	public GameObject Tyre;
	
	// Update is called once per frame
	void Update () {

		transform.rotation = Tyre.transform.rotation;
	}
}
