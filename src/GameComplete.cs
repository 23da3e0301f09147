/*
 * Logs when an object tagged "Vehicle" enters, stays in or leaves this trigger, and changes no
 * state.
 */
using UnityEngine;

public class GameComplete : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Vehicle")
        {
            Debug.Log("Vehicle Entered in Garage..");
        }
    }

    /// <summary>
    /// Called on each physics step while the overlap lasts, so this message repeats.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Vehicle")
        {
            Debug.Log("Vehicle Staying in Garage..");
        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Vehicle")
        {
            Debug.Log("Vehicle Exit the Garage..");
        }

    }
}
