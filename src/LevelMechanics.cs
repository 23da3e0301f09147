/*
 * Holds references to the gameplay manager and up to four enemy cars, and caches the MapMarker on
 * the same object in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMechanics : MonoBehaviour {

	public GamePlayManager gameplayManager;
	public	GameObject enemyCar1,enemyCar2,enemyCar3,enemyCar4;
	public int enemiesCounter;
	public int totalEnemies;
	MapMarker myMapMarker;
	// Use this for initialization
	void Start ()
	{
		myMapMarker = GetComponent<MapMarker> ();
	}

	IEnumerator PlayerHitThePickup()
	{
		yield return new WaitForSeconds (2);
	}
}
