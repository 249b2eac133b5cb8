/*
 * On a player entering this trigger, checks the machine stored in Preferences against the current
 * level and then lets the snow object fall under physics, shows the parking object, or shows a
 * warning; leaving the trigger hides the warning again. Machine codes match those set by
 * MachineSelect: 1 plow, 2 excavator, 3 truck.
 */
using UnityEngine;

public class CheckMachine : MonoBehaviour {

        public GameObject warning;
        public GameObject snow;
        public GameObject parking;

        void OnTriggerEnter(Collider collision)
        {

            if (collision.gameObject.tag == "Player")
            {
                // Levels with no case here, such as 7 to 9, get no reaction at all, not even the
                // warning.
                switch (Preferences.Instance.Level)
                {
                    case 1:
                        if (Preferences.Instance.Machine == 1)
                        {
                            // Turning off isKinematic hands the snow body to the physics engine,
                            // so it falls or can be pushed instead of staying where it was placed.
                            snow.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                        }
                        else
                        {
                            warning.SetActive(true);
                        }
                        break;

                    case 2:
                        if (Preferences.Instance.Machine == 3)
                        {
                            // For example, level 2 with machine 3 (truck) shows parking; machine 1
                            // on level 2 would show the warning instead.
                            parking.SetActive(true);
                        }
                        else
                        {
                            warning.SetActive(true);

                        }
                        break;

                    case 3:
                        if (Preferences.Instance.Machine == 2)
                        {
                            parking.SetActive(true);
                        }
                        else
                        {
                            warning.SetActive(true);

                        }
                        break;
                    case 4:
                        if (Preferences.Instance.Machine == 1)
                        {
                            snow.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                        }
                        else
                        {
                            warning.SetActive(true);
                        }
                        break;

                    case 5:
                        if (Preferences.Instance.Machine == 3)
                        {
                            parking.SetActive(true);
                        }
                        else
                        {
                            warning.SetActive(true);

                        }
                        break;

                    case 6:
                        if (Preferences.Instance.Machine == 2)
                        {
                            parking.SetActive(true);
                        }
                        else
                        {
                            warning.SetActive(true);

                       }
                        break;
                }
            }
        }

        void OnTriggerExit(Collider collision)
        {

            if (collision.gameObject.tag == "Player")
            {
                // Only the warning is reset; snow physics and the parking object stay as they were
                // set on entry.
                warning.SetActive(false);
            }
        }

        }
