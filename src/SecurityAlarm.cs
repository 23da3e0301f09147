/*
 * When an object named exactly "SportsCar" enters the trigger, enables the attached AudioSource
 * and calls the manager's LevelFailed three scaled seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecurityAlarm : MonoBehaviour {

	public	GamePlayManager gameplayManamger;

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Collision with " + other.gameObject.name);
		if(other.gameObject.name == "SportsCar")
		{
			GetComponent<AudioSource> ().enabled = true;
			StartCoroutine (GameFailAlarmDelay ());
		}
	}

	IEnumerator GameFailAlarmDelay()
	{
		yield return new WaitForSeconds (3f);
		gameplayManamger.LevelFailed ();
	}
}
