// Stand-in for the car-controller asset's car-following camera: only what GamePlayManager calls.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	// Turns the camera to the player car's heading.
	public void RotateCamToFront ()
	{
		transform.rotation = Quaternion.Euler (0, playerCar.transform.rotation.eulerAngles.y, 0);
	}
}
