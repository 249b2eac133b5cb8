/*
 * When the truck's trigger meets the object named Parking, pins the truck's position, swaps the
 * driving controls for the truck panel and stops the audio. Touching P21 marks pk as complete.
 */
using UnityEngine;

public class Truckparking : MonoBehaviour {

	public GameObject truck;
	public GameObject truckcontrol;
	public GameObject carcontrol;
	public parking pk;

	public GameObject PoliceDilog;
	public GameObject target;
	public AudioClip crash;
	public AudioSource audio;

	void OnTriggerEnter(Collider collision ) 
	{


		if(collision.gameObject.name == "Parking" )
		{
			truck.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			truckcontrol.SetActive (true);
			carcontrol.SetActive (false);
			audio.Stop();
		}


		if(collision.gameObject.name == "P21")
		{
			pk.complete = true;

		}
	
	}
}
