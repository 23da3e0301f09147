/*
 * Runs one pickup booth. Entering its trigger with an object tagged "MainCamera" opens the shared
 * purchase panel with the price and button for purchaseBoothNo. A purchase button checks the
 * gameplay manager's in-memory balance, and CongratsPanel deducts the price, marks the booth as
 * bought in PlayerPrefs and closes the panel two seconds later. Start activates the triggers of
 * booths whose key is still 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingTrigger : MonoBehaviour {

	public int price;
	public int purchaseBoothNo;
	public GameObject purchasePanel;
	public GameObject btn1,btn2,btn3,btn4;
	public GameObject boothTrigger1,boothTrigger2,boothTrigger3,boothTrigger4;
	public Text purchaseText;
	public GamePlayManager gpManager;

	// Use this for initialization
	void Start ()
	{
		// A booth key of 1 means bought; triggers of bought booths are left in whatever state the
		// scene set.
		if (PlayerPrefs.GetInt ("PurchaseBooth1") == 0) 
		{
			boothTrigger1.SetActive (value: true);
		}
		if (PlayerPrefs.GetInt ("PurchaseBooth2") == 0) 
		{
			boothTrigger2.SetActive (value: true);
		}
		if (PlayerPrefs.GetInt ("PurchaseBooth3") == 0) 
		{
			boothTrigger3.SetActive (value: true);
		}
		if (PlayerPrefs.GetInt ("PurchaseBooth4") == 0) 
		{
			boothTrigger4.SetActive (value: true);
		}
	}

	void SetBoothValues()
	{
		if (PlayerPrefs.GetInt ("PurchaseBooth") == 1) 
		{
			price = 10000;
		}
		else if (PlayerPrefs.GetInt ("PurchaseBooth") == 2) 
		{
			price = 12000;
		}
		else if (PlayerPrefs.GetInt ("PurchaseBooth") == 3) 
		{
			price = 15000;
		}
		else if (PlayerPrefs.GetInt ("PurchaseBooth") == 4) 
		{
			price = 18000;
		}
	}

	/// <summary>
	/// Saves "PurchaseBoothN" as 1 for this booth and hides its trigger, so Start does not
	/// reactivate it on the next load.
	/// </summary>
	void DisableBooth()
	{
		if (purchaseBoothNo == 1) 
		{
			PlayerPrefs.SetInt ("PurchaseBooth1", 1);
			boothTrigger1.SetActive (value: false);
		}
		else if (purchaseBoothNo == 2) 
		{
			PlayerPrefs.SetInt ("PurchaseBooth2", 1);
			boothTrigger2.SetActive (value: false);
		}
		else if (purchaseBoothNo == 3) 
		{
			PlayerPrefs.SetInt ("PurchaseBooth3", 1);
			boothTrigger3.SetActive (value: false);
		}
		else if (purchaseBoothNo == 4) 
		{
			PlayerPrefs.SetInt ("PurchaseBooth4", 1);
			boothTrigger4.SetActive (value: false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "MainCamera")
		{
			purchasePanel.SetActive (value: true);
			// Booth numbers 1 to 4 map to 10000, 12000, 15000 and 18000 and show only their own
			// button; any other number keeps the last price and leaves the buttons as they are.
			if (purchaseBoothNo == 1) 
			{
				price = 10000;
				btn1.SetActive (value: true);
				btn2.SetActive (value: false);
				btn3.SetActive (value: false);
				btn4.SetActive (value: false);
			}
			else if (purchaseBoothNo == 2) 
			{
				price = 12000;
				btn1.SetActive (value: false);
				btn2.SetActive (value: true);
				btn3.SetActive (value: false);
				btn4.SetActive (value: false);
			}
			else if (purchaseBoothNo == 3) 
			{
				price = 15000;
				btn1.SetActive (value: false);
				btn2.SetActive (value: false);
				btn3.SetActive (value: true);
				btn4.SetActive (value: false);
			}
			else if (purchaseBoothNo == 4) 
			{
				price = 18000;
				btn1.SetActive (value: false);
				btn2.SetActive (value: false);
				btn3.SetActive (value: false);
				btn4.SetActive (value: true);
			}
			purchaseText.text = "Would you like to purchase this pickup for $" + price + "?";
		}
	}

	/// <summary>
	/// Any collider leaving closes the panel, not only the tagged one.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		ClosePurchasePanel ();
	}

	public void ClosePurchasePanel()
	{
		purchasePanel.SetActive (value: false);
		btn1.SetActive (value: false);
		btn2.SetActive (value: false);
		btn3.SetActive (value: false);
		btn4.SetActive (value: false);
	}
	public void CanIPurchaseFirst()
	{
		
		// Compares against previousXpLevel, the balance GamePlayManager loaded from
		// "RespectEarned" minus purchases made in this scene; for example, 14000 against booth 2's
		// 12000 passes.
		if (gpManager.previousXpLevel >= price) {
		
			StartCoroutine (CongratsPanel ());
		} else {
			purchaseText.text = "You don't have enough cash to buy this pickup";
			ClosePurchasePanel ();
		}
	}
	public void CanIPurchaseSecond()
	{
		if (gpManager.previousXpLevel >= price) {
			StartCoroutine (CongratsPanel ());
		} else {
			purchaseText.text = "You don't have enough cash to buy this pickup";
			ClosePurchasePanel ();
		}
	}
	public void CanIPurchaseThird()
	{
		if (gpManager.previousXpLevel >= price) {
			
			StartCoroutine (CongratsPanel ());
		}
		else
		{
			purchaseText.text = "You don't have enough cash to buy this pickup";
			ClosePurchasePanel ();
		}
	}
	public void CanIPurchaseFourth()
	{
		if (gpManager.previousXpLevel >= price) {
			StartCoroutine (CongratsPanel ());
		} else {
			purchaseText.text = "You don't have enough cash to buy this pickup";
			ClosePurchasePanel ();
		}
	}

	IEnumerator CongratsPanel()
	{
		// For example, 14000 minus 12000 leaves 2000; only GamePlayManager's in-memory balance
		// changes here, while DisableBooth saves the booth key.
		gpManager.previousXpLevel -= price;
		purchaseText.text = "Way to go! You just purchased a pickup for $"+price+". Now go near left door and use door button to open it.";
		gpManager.currencyText.text = "$ " + gpManager.previousXpLevel;
		DisableBooth ();
		// WaitForSeconds uses scaled time, so the panel closes later if the game is slowed.
		yield return new WaitForSeconds (2f);
		ClosePurchasePanel ();
	}
}
