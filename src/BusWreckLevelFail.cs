/*
 * On trigger contact, colliders tagged Passenger are deactivated, while grass or street contact
 * schedules a level failure three seconds later through the gameplay manager.
 */
using UnityEngine;

public class BusWreckLevelFail : MonoBehaviour
{
    public GamePlayManager gameplayManager;
    LevelMechanics levelMechanics;

    void Start()
    {
        levelMechanics = GameObject.Find("BusStop1").GetComponent<LevelMechanics>();
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Passenger")
        {
            other.gameObject.SetActive(false);
        }
        else if(other.gameObject.tag == "Grass" || other.gameObject.tag == "Street")
        {
            // Invoke finds the method by its name string, so renaming BusCollisionWreckFail stops
            // the delayed failure; each new contact schedules another call.
            Invoke("BusCollisionWreckFail", 3f);
        }
       
    }

    public void BusCollisionWreckFail()
    {
        gameplayManager.LevelFailed();
    }
}
