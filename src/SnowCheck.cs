/*
 * Watches a snow load against the road and trigger zones. When an object tagged "Snow" hits a road
 * tile, it removes its minimap marker, places the road-snow object at its spot, hides itself and
 * marks the level complete three seconds later. Any other road contact before the end flag marks
 * the parking state failed. Entering zone P45 sets that flag and, after three seconds, hands
 * control from the first truck to the second. Zone P2 completes the level at once.
 */
using UnityEngine;
using System.Collections;


public class SnowCheck : MonoBehaviour
{

	public parking pk;
	public GameObject truck; //Truck Colisiion Box
	public GameObject door;//Door Collision Box
	public GameObject trailer;// Trailer Collision Box
	public GameObject snowinroad;
	public GameObject snowintruck;
	public GameObject doorbutton;
	public GameObject carcontrol;
	public GameObject truckcontrol;
	public GameObject nextstop;
	public GameObject dilog;
	bool end;
	public GameObject truck2;
	public bl_MiniMap map;
	void OnCollisionEnter (Collision col)
	{

		if(col.gameObject.tag == "Road") {

			if(gameObject.tag == "Snow")
			{
				GetComponent<bl_MiniMapItem>().DestroyItem(true);
				Debug.Log ("This " + gameObject.tag);
				// Clearing both tags keeps the snow branch from running again for this object or
				// this road tile.
				col.gameObject.tag ="Untagged";
				gameObject.tag="Untagged";
				snowinroad.transform.position = transform.position;
				snowinroad.SetActive(true);
				// Scaling to zero hides the snow but keeps the object active, so the coroutine
				// started next keeps running.
				gameObject.transform.localScale = Vector3.zero;
				StartCoroutine("WaitForLevelToEnd");


			}
			else
			{
				if(!end)
				{
					Debug.Log("Collide with Road " + col.gameObject.tag);
					Debug.Log("Failed");
					pk.failed = true;
				}

				
			}
		}
	}

	void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "P45")
        {

			print("in");
			end = true;
			StartCoroutine(fader());

        }


		if (collision.gameObject.name == "P2")
        {
			pk.complete = true;
				

        }
    }

	IEnumerator fader()
	{
		yield return new WaitForSeconds(3F);

		carcontrol.SetActive(true);
		truckcontrol.SetActive(false);
		truck2.SetActive(true);
		snowinroad.SetActive(true);
		doorbutton.SetActive(false);
		nextstop.SetActive(true);
		// The minimap and main camera are pointed at the second truck before the first truck is
		// deactivated.
		map.m_Target = truck2.gameObject;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = truck2.transform;
		truck.SetActive(false);
	}

	IEnumerator WaitForLevelToEnd()
	{
		yield return new WaitForSeconds(3F);
			pk.complete = true;

	}
}
