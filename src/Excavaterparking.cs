/*
 * When the excavator's trigger meets one of the markers named P3, P6 or P7, snaps the excavator to
 * that marker and pins its position with Rigidbody constraints. It then swaps the driving controls
 * for the excavator's own controls and hides a button.
 */
using UnityEngine;

public class Excavaterparking : MonoBehaviour {

	public GameObject exc;
	public GameObject exccontrol;
	public GameObject carcontrol;
	public parking pk;
	
	public GameObject PoliceDilog;

	
	public AudioClip crash;
	public AudioSource audio;
	public GameObject Button;
	public GameObject excavatorHand;


	void OnTriggerEnter(Collider collision)
	{

		if (collision.gameObject.name == "P3" )
		{
			if(Preferences.Instance.Level == 9)
			{
				// On level 9 the P3 marker is also taken off the minimap.
				collision.GetComponent<bl_MiniMapItem>().DestroyItem(enabled);
			}

			exc.transform.localPosition = collision.gameObject.transform.position;
			Destroy (collision);
			exc.gameObject.transform.eulerAngles =  new Vector3(0,90,0);
			exc.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			exccontrol.SetActive (true);
			carcontrol.SetActive (false);
			Button.SetActive (false);
			
		}

		if (collision.gameObject.name == "P6" ) 
		{
			// Destroy removes only the marker's Collider component, so this trigger cannot fire
			// for it again; Unity defers destruction to the end of the frame, which is why the
			// marker's transform can still be read on the next lines.
			Destroy (collision);
			exc.gameObject.transform.localPosition = collision.gameObject.transform.position;
			exc.gameObject.transform.eulerAngles =  new Vector3(0,90,0);
			exc.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			exccontrol.SetActive (true);
			carcontrol.SetActive (false);
			Button.SetActive (false);
		}

		if(collision.gameObject.name == "P7" )
		{
			Destroy (collision);
			// P7 also makes the excavator hand's mesh collider solid, so it collides instead of
			// only triggering.
			excavatorHand.GetComponent<MeshCollider>().isTrigger = false;
			exc.gameObject.transform.localPosition = collision.gameObject.transform.position;
			exc.gameObject.transform.eulerAngles = new Vector3(0,0,0);
			exc.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			exccontrol.SetActive (true);
			carcontrol.SetActive (false);
			Button.SetActive (false);

		}

	}

	void OnCollisionEnter(Collision col)
	{
	}
}
