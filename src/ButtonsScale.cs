using UnityEngine;

public class ButtonsScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Plays scaleup while the object named "center" overlaps this button, and scaledown when it
	/// leaves.
	/// </summary>
	void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "center")
        {

			transform.GetComponent<Animator>().Play("scaleup");

        }
    }

	void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.name == "center")
        {

			transform.GetComponent<Animator>().Play("scaledown");

        }
    }
}
