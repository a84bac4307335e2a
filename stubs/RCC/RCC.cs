// Stand-in for Realistic Car Controller: the fields the game reads and sets; the car physics is not rebuilt.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	/// <summary>
	/// km/h; the host moves the car and may set it.
	/// </summary>
	public float speed;
	public bool steeringWheelControl;
	public bool dashBoard;
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}
