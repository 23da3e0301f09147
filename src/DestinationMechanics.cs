/*
 * Completes the level when the player's vehicle stays in this trigger below 5 units per second. It
 * stops the particles, turns the parking marker green, shows the arriving passengers except on
 * levels 2 and 5, and calls LevelCompleted. hasPassengersBoarded is set in Start and cleared after
 * success, so this happens only once. Leaving the trigger turns the marker white again.
 */
using UnityEngine;

public class DestinationMechanics : MonoBehaviour
{
    public GamePlayManager gameplayManager;
    public GameObject destinationPassengerParent;
    public GameObject parking1;
    public GameObject passenger1;
    ParticleSystem ps;
    public bool hasPassengersBoarded = false;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        hasPassengersBoarded = true;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Reads the root Rigidbody, so colliders on child parts of the vehicle also count.
            if (other.transform.root.GetComponent<Rigidbody>().velocity.magnitude < 5.0f && hasPassengersBoarded == true)
            {
                StopParticles();
                parking1.GetComponent<SpriteRenderer>().color = Color.green;
                if (PlayerPrefs.GetInt("LevelSelected") != 2 && PlayerPrefs.GetInt("LevelSelected") != 5)
                {

                    destinationPassengerParent.SetActive(true);
                    if (passenger1.GetComponent<Animator>())
                        passenger1.GetComponent<Animator>().SetFloat("Forward", 0.5f);

                }
                gameplayManager.LevelCompleted();
                // Without clearing this, LevelCompleted would run again on every physics step
                // while the vehicle stays inside.
                hasPassengersBoarded = false;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            parking1.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    public void StopParticles()
    {
        // Turns off emission as well as stopping the system.
        ps.enableEmission = false;
        ps.Stop();
    }

}
