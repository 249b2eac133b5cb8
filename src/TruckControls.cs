/*
 * Tilts the truck's trailer or door about its local x axis each frame from a UI slider, depending
 * on which GameManager flag is set; the trailer is checked first. Each part stays within its min
 * and max range, and the sound plays only while the part moves at normal time scale. The trailer
 * rises 0.3 degrees per frame when its slider is above 0.5. The door works the other way, at 1
 * degree per frame. At exactly 0.5 neither branch runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckControls : MonoBehaviour {
	[Header("Truck Parts")]
	public Slider Trailer;
	public Transform Trailer_T;
	public Slider Door;
	public Transform Door_T;
	[Header("Movement Ranges")]
	public float minTrailer;
	public float maxTrailer;
	public float minDoor;
	public float maxDoor;
	[Header("Truck Sound")]
	public GameObject Sound;
	public GameObject TruckSnow1;
	public GameObject TruckSnow2;
	float angle;
	void Update()
	{
		if(Time.timeScale == 0)
		{
			Sound.SetActive(false);
		}
		if(GameManager.Instance.Truck_Trailer)
		{
			if(Trailer.value > 0.5)
			{
				angle = Trailer_T.transform.localEulerAngles.x;
				// Euler x is read in the 0–360 range, so values above 180 are shifted negative;
				// 350 becomes -10, which allows comparison with signed limits.
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxTrailer)
				{
					Trailer_T.localEulerAngles += new Vector3(0.3F,0,0);
					if(Time.timeScale == 1)
					{
						Sound.SetActive(true);
					}
				}
				else
				{
					Sound.SetActive(false);
				}
				
			}
			else if (Trailer.value < 0.5)
			{
				angle = Trailer_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minTrailer)
				{
					Trailer_T.localEulerAngles -= new Vector3(0.3F,0,0);
					// This uses the angle read before this frame's step. In level 4, once the door
					// is down and the trailer reaches -35 or lower, the truck's snow model is
					// swapped.
					if(angle <= -35 && GameManager.Instance.CurrentLevel == 4 && GameManager.Instance.DoorDown)
					{
						TruckSnow1.SetActive(false);
						TruckSnow2.SetActive(true);
					}
					if(Time.timeScale == 1)
					{
						Sound.SetActive(true);
					}
				}
				else
				{
					Sound.SetActive(false);
				}
			}
		}else if(GameManager.Instance.Truck_Door)
		{
			if(Door.value < 0.5)
			{
				angle = Door_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxDoor)
				{
					Door_T.localEulerAngles += new Vector3(1,0,0);
					if(Time.timeScale == 1)
					{
						Sound.SetActive(true);
					}
				}
				else
				{
					Sound.SetActive(false);
				}
				
			}
			else if (Door.value > 0.5)
			{
				angle = Door_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minDoor)
				{
					Door_T.localEulerAngles -= new Vector3(1,0,0);
					// At -70 or lower DoorDown becomes true, which the trailer branch needs before
					// it swaps the snow objects.
					if(angle <= -70)
						{
							GameManager.Instance.DoorDown = true;
						}
					if(Time.timeScale == 1)
					{
						Sound.SetActive(true);
					}
				}
				else
				{
					Sound.SetActive(false);
				}
			}
		}
	}
}
