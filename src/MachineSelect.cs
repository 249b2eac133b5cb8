/*
 * Lets the player pick a vehicle. Walking into a vehicle's trigger records it as
 * Preferences.Machine (1 plow, 2 excavator, 3 truck). The enter button appears only if that
 * vehicle is the one the current level needs. selectbutton switches from the on-foot character to
 * driving that vehicle, turning on its controller, chase camera and minimap tracking.
 * selectbutton2 reverses this and places the character at the vehicle's "point" child.
 */
using UnityEngine;

public class MachineSelect : MonoBehaviour {

    public GameObject maincamrea;
    public GameObject camrea2;

    public GameObject controls;
    public GameObject joystick;
    public GameObject button;
    public GameObject button2;
    public GameObject charter;
    public GameObject plow;
    public GameObject exc;
    public GameObject truck;
    public bl_MiniMap map;
    public GameObject[] targets;
    public GameObject[] Arrow;

   

    /// <summary>
    /// Levels outside 1 to 9 show no arrow.
    /// </summary>
    void Start()
    {
        // Arrow index follows the machine each level needs: plow (0) for levels 1, 4 and 8,
        // excavator (1) for 3, 6, 7 and 9, truck (2) for 2 and 5.
        if(Preferences.Instance.Level==1|| Preferences.Instance.Level == 4 || Preferences.Instance.Level == 8)
        {
            Arrow[0].SetActive(true);
        }
        else if(Preferences.Instance.Level == 2 || Preferences.Instance.Level == 5)
        {
            Arrow[2].SetActive(true);
        }

        else if( Preferences.Instance.Level == 3 || Preferences.Instance.Level == 6 || Preferences.Instance.Level == 7 ||Preferences.Instance.Level == 9)
        {
            Arrow[1].SetActive(true);
        }
    }

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.name == "plow")
        {
                  
            // Machine is saved even when the vehicle is wrong for the level, so CheckMachine sees
            // the last vehicle touched, not only one that was entered.
            Preferences.Instance.Machine = 1;
            if (Preferences.Instance.Level == 1 || Preferences.Instance.Level == 4 || Preferences.Instance.Level == 8)
                button.SetActive(true);
        }

        if (collision.gameObject.name == "exc")
        {
                 
            Preferences.Instance.Machine = 2;
            if (Preferences.Instance.Level  == 3 || Preferences.Instance.Level == 6 || Preferences.Instance.Level == 7|| Preferences.Instance.Level == 9)

                button.SetActive(true);
        }


        if (collision.gameObject.name=="truck" )
        {
                
            Preferences.Instance.Machine = 3;
            if (Preferences.Instance.Level == 2 || Preferences.Instance.Level == 5)
            {
                button.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.name == "plow")
        {
                          
            // Leaving any vehicle's trigger hides the button, whichever vehicle was recorded.
            button.SetActive(false);
        }


        if (collision.gameObject.name == "exc")
        {
                  
            button.SetActive(false);
        }

        if (collision.gameObject.name == "truck")
        {
                        
            button.SetActive(false);
        }

    }

    public void selectbutton()
    {
       
        button.SetActive(false);
        
       
        // All three arrows are hidden here, so Arrow is indexed up to 2.
        Arrow[0].SetActive(false);
        Arrow[1].SetActive(false);
        Arrow[2].SetActive(false);

        // The level's minimap marker is targets[Level - 1]; for example, level 5 enables
        // targets[4]. Levels outside 1 to 9 enable none.
        switch (Preferences.Instance.Level)
        {
            case 1:
                targets[0].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 2:
                targets[1].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 3:
                targets[2].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 4:
                targets[3].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 5:
                targets[4].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 6:
                targets[5].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 7:
                Debug.Log("In case 7");
                targets[6].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 8:
                targets[7].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
            case 9:
                Debug.Log("Name of target " + targets[8].name);
                targets[8].GetComponent<bl_MiniMapItem>().enabled = true;
                break;
        }


        // Each case hands control to the chosen vehicle: its RCC controller and camera config are
        // enabled and the on-foot camera and character are hidden. Vehicle controls replace the
        // joystick, and the MainCamera-tagged VehicleCamera and the minimap follow the vehicle.
        switch (Preferences.Instance.Machine)
        {
            case 1:

               
               
                plow.gameObject.GetComponent<RCCCarControllerV2>().enabled = true;
                plow.gameObject.GetComponent<RCCCarCameraConfig>().enabled = true;
                camrea2.SetActive(false);
                charter.SetActive(false);
                maincamrea.SetActive(true);
                controls.SetActive(true);
                joystick.SetActive(false);
               
               
                // The search runs after maincamrea is turned on; FindGameObjectWithTag returns
                // only active objects.
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = plow.transform;
                map.m_Target = plow.gameObject;
                break;


            case 2:

 

               
                exc.gameObject.GetComponent<RCCCarControllerV2>().enabled = true;
                exc.gameObject.GetComponent<RCCCarCameraConfig>().enabled = true;
                // Clearing constraints releases the position freeze that Excavaterparking puts on
                // the excavator when it parks.
                exc.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                camrea2.SetActive(false);
                charter.SetActive(false);
                maincamrea.SetActive(true);
                controls.SetActive(true);
                joystick.SetActive(false);
                
     
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = exc.transform;
                map.m_Target = exc.gameObject;
                // Body is invoked by name, so renaming it breaks this call; its first call comes
                // after a one-second delay.
                InvokeRepeating("Body",1,0);
                break;

            case 3:
                truck.gameObject.GetComponent<RCCCarControllerV2>().enabled = true;
                truck.gameObject.GetComponent<RCCCarCameraConfig>().enabled = true;
                camrea2.SetActive(false);
                charter.SetActive(false);
                maincamrea.SetActive(true);
                controls.SetActive(true);
                joystick.SetActive(false);
                
            
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = truck.transform;
                map.m_Target = truck.gameObject;
                
                break;


        }
    }
    /// <summary>
    /// Lets physics move the excavator body once it is being driven.
    /// </summary>
    void Body()
    {
        exc.gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void selectbutton2()
    {
        // Shows the enter button again so the player can get back in, and hides button2.
        button.SetActive(true);
        button2.SetActive(false);
        switch (Preferences.Instance.Machine)
        {
            // Each case undoes selectbutton: the vehicle's controller and camera config are turned
            // off, the on-foot camera, character and joystick return, and the vehicle controls are
            // hidden.
            case 1:

               
                plow.gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
                plow.gameObject.GetComponent<RCCCarCameraConfig>().enabled = false;
                camrea2.SetActive(true);
                charter.SetActive(true);
                maincamrea.SetActive(false);
                controls.SetActive(false);
                joystick.SetActive(true);
               
                // The character reappears at the vehicle's child named "point", so each vehicle
                // needs a child with that name.
                charter.transform.position = plow.gameObject.transform.Find ("point").position;
               
                break;


            case 2:

               
               

                exc.gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
                exc.gameObject.GetComponent<RCCCarCameraConfig>().enabled = false;
                camrea2.SetActive(true);
                charter.SetActive(true);
                maincamrea.SetActive(false);
                controls.SetActive(false);
                joystick.SetActive(true);
                charter.transform.position = exc.gameObject.transform.Find("point").transform.position;
               
               

                break;

            case 3:
                
                truck.GetComponent<RCCCarControllerV2>().enabled = false;
                truck.GetComponent<RCCCarCameraConfig>().enabled = false;
                camrea2.SetActive(true);
                charter.SetActive(true);
                maincamrea.SetActive(false);
                controls.SetActive(false);
                joystick.SetActive(true);
                charter.transform.position = truck.gameObject.transform.Find("point").transform.position;

                break;

        }
    }
}
