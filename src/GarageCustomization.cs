/*
 * Pauses the level timer and shows the customization button while the player is inside this
 * trigger; on exit it resumes the timer, shows the controls and hides the button, and a purchase
 * reveals a destination.
 */
using UnityEngine;

public class GarageCustomization : MonoBehaviour
{
    public GameObject customizationButton;
    public GameObject controls;
    public GamePlayManager gpManager;
    public GameObject destination1;
    public GameObject destination2;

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

    /// <summary>
    /// Only level 2 or 5 in the saved LevelSelected value reveals a destination, the first or
    /// second respectively; any other level reveals none.
    /// </summary>
    public void OnGaragePurchase()
    {
        //Cheching the purches was made in what level, then alocating the right destination
        if(PlayerPrefs.GetInt("LevelSelected") == 2)
        {
            destination1.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            destination2.SetActive(true);
        }
        
    }
}
