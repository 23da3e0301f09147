/*
 * Pauses the level timer and shows the customization button while the player stands in this
 * trigger, then on exit resumes the timer, shows the controls and hides the button.
 */
using UnityEngine;

public class GarageStuff : MonoBehaviour
{
    public GameObject customizationButton;
    public GameObject controls;
    public GamePlayManager gpManager;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            gpManager.LevelTimerDisabled();
            customizationButton.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            gpManager.LevelTimerEnabled();
            controls.SetActive(true);
            customizationButton.SetActive(false);
        }
    }

    public void OnGaragePurchase()
    {

    }
}
