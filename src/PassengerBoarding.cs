/*
 * Unity component holding a GamePlayManager reference and receiving trigger-enter callbacks.
 */
using UnityEngine;

public class PassengerBoarding : MonoBehaviour
{
    public GamePlayManager gpManager;

    /// <summary>
    /// Unity calls this when another collider enters this trigger.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

    }
}
