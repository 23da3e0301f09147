/*
 * When the player enters this trigger, it hides the driving controls and the minimap and switches
 * to the explosion camera. After three seconds it blows up the linked car, enables shaking on that
 * camera and reports the level as completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGame : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject explosionCam;
    public GameObject vehicleControls;
    public GameObject miniMapView;
    public GamePlayManager gameplayManager;
    public DestructableCar destructCar;
    public AudioClip explosionSound;
    private AudioSource audio;

    // Start is called before the first frame update
    private void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Colliders that are not tagged Player enter the trigger without any effect.
        if (other.gameObject.tag == "Player")
        {
            vehicleControls.SetActive(false);
            miniMapView.SetActive(false);
            explosionCam.SetActive(true);
            mainCamera.SetActive(false);
            StartCoroutine(ExplosionDelay());
            StartCoroutine(EndThisGameDelay());
        }
    }

    IEnumerator ExplosionDelay()
    {
        // Both coroutines start in the same frame and wait the same three seconds, so the
        // explosion and LevelCompleted happen at about the same moment.
        yield return new WaitForSeconds(3);
        audio.clip = explosionSound;
        audio.PlayOneShot(explosionSound, 1f);
        destructCar.ReplaceWithDestructedOne();
        explosionCam.GetComponent<CameraShake>().enabled = true;
    }

    IEnumerator EndThisGameDelay()
    {
        yield return new WaitForSeconds(3);
        gameplayManager.LevelCompleted();
    }
}
