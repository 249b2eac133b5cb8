// Stand-in for the car-controller add-on: the controller holds the speed and the camera config
// is only switched on and off; there is no driving physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
}

public class RCCCarCameraConfig : MonoBehaviour { }
