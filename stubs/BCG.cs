// Stand-in for the first-person and vehicle enter/exit asset (BCG_FPSPlayerController,
// BCG_EnterExitManager): only the members that src/ calls.
using UnityEngine;

public class BCG_FPSPlayerController : MonoBehaviour
{
	public bool canControl;

	public void SetCanControl (bool set) { canControl = set; }
}

public class BCG_EnterExitManager
{
	public static readonly BCG_EnterExitManager Instance = new BCG_EnterExitManager ();
	public GameObject BCGCharacterPlayer;
	public bool inVehicle;

	// Switches the character between on foot and in a vehicle.
	public void Interact ()
	{
		inVehicle = !inVehicle;
		Debug.Log (inVehicle ? "BCG: character got in the vehicle" : "BCG: character got out of the vehicle");
	}
}
