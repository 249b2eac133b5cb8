/*
 * Follows a vehicle each frame and widens the field of view with the target's RCC speed. It either
 * trails behind the target with smoothed yaw and a fixed pitch, pulling in when geometry blocks
 * the view, or moves to one of the fixed switch views. target must be set before Update runs.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
    public Transform target;
    public float smooth = 0.3f;
    public float distance = 5.0f;
    public float height = 1.0f;
    public float Angle = 20f;
    public LayerMask lineOfSightMask = 0;
    float yVelocity = 0.0f;
    float xVelocity = 0.0f;
    
    public Transform[] cameraSwitchView;
    int Switch = 0;
	 public void CameraSwitch()
    {
        Switch++;

        // Switch runs from 0 to Length: 0 is the chase view and n uses cameraSwitchView[n - 1].
        // With two views it cycles 0, 1, 2, 0.
        if (Switch > cameraSwitchView.Length)
        {
            Switch = 0;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        RCCCarControllerV2 carController = target.GetComponent<RCCCarControllerV2>();

        // A speed of 200 gives 80 degrees; 400 would give 100 and is clamped to 90.
        GetComponent<Camera>().fieldOfView = Mathf.Clamp(carController.speed / 10f + 60f, 60f, 90f);

        if (Input.GetKeyDown(KeyCode.C))
        {
            Switch++;

            if (Switch > cameraSwitchView.Length)
            {
                Switch = 0;
            }
        }

        //normal view third preson
        if (Switch == 0)
        {
            float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

            float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
            transform.eulerAngles = new Vector3(Angle, yAngle, 0);

            Vector3 position = transform.rotation * -Vector3.forward;

            float usedDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), position);

            transform.position = target.position + new Vector3(0, height, 0) + position * usedDistance;
        }
        else //rest views
        {
            transform.position = cameraSwitchView[Switch - 1].position;
            transform.rotation = Quaternion.Lerp(transform.rotation, cameraSwitchView[Switch - 1].rotation, Time.deltaTime * 5f);
        }

    }

    private float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        // If the ray from the pivot hits within distance, the camera stops at the hit, for example
        // at 3 instead of 5; a mask of 0 hits nothing, so the full distance is used.
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        else
        {
            return distance;
        }
    }

   
}
