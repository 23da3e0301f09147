//Attach the script to the "Store" GameObject.
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Registers two non-consumable products with Unity IAP and records completed purchases as
/// PlayerPrefs flags.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener {
  
	public static string PRODUCT_UNLOCK_ALL = "com.talnenix.vegas.city.gangsters.chase.police.unlockall"; // UnlockAll
	public static string PRODUCT_REMOVE_ADS = "com.talnenix.vegas.city.gangsters.chase.police.removeads"; // RemoveAds

	/// <summary>
	/// Static so the controller outlives this object and a later Start skips initialising again.
	/// </summary>
	static IStoreController m_StoreController;          //Access to the core Unity purchasing methods.
	static IExtensionProvider m_StoreExtensionProvider; /*Purchasing methods specific to different app stores, 
														  and extended Purchasing methods which describe non
														  standard Purchasing API methods.*/

	// Use this for initialization
	void Start () 
	{ 
		//Check if the IAPManager IStoreController instance exists. 
		if (m_StoreController == null) 
		{

			InitializePurchasing(); //initialise the IAPManager IStoreController instance
		}
	}  

	/* Initialise the IAPManager IStoreController instance with the products defined above*/  
	public void InitializePurchasing()
	{
		// Both fields are set only in OnInitialized, so until that callback arrives a second call
		// starts initialization again.
		if (IsInitialized ()) { return; } //Ensure that the UnityPurchasing class has not already been initialised.

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());  
		builder.AddProduct(PRODUCT_UNLOCK_ALL, ProductType.NonConsumable);
		builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);

		//Trigger IAP Service initialization referencing this class and the products in ConfigurationBuilder
		//More at: https://docs.unity3d.com/Manual/UnityIAPInitializingPurchasing.html
		UnityPurchasing.Initialize (this, builder);  

	}  

	//Check if the UnityPurchasing subsystems have been initialised i.e. Controller and ExtensionProvider
	private bool IsInitialized (){ return m_StoreController != null && m_StoreExtensionProvider != null; }  

	public void UnlockAll() {BuyProductID(PRODUCT_UNLOCK_ALL);}

	public void RemoveAds() {BuyProductID(PRODUCT_REMOVE_ADS);}

	/// <summary>
	/// Purchases complete asynchronously; the result arrives in ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	void BuyProductID(string productId)
	{
		//If IAP has been initialised proceed with the purchase process
		if(IsInitialized ())
		{
			Product product = m_StoreController.products.WithID(productId);

			//Check if the product is available
			if(product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// buy the product
				m_StoreController.InitiatePurchase(product);
			}else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}  

	}
	 
	public void RestorePurchases()
	{
		if(!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
	}

	//This method is called once Unity IAP has been initialized.
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		//Store controller and extension
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}  

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);

	}

	//Tells UnityPurchasing whether your app processed the purchase.
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// Ids are compared ordinally, so case must match exactly.
		if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_UNLOCK_ALL, StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt ("UnlockAll", 1);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

		}else if(String.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt ("RemoveAds", 1);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		else
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Complete is returned for every product, including unrecognised ones, so the store does
		// not deliver any of them again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// Logs the store-specific id, not the id used when buying.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

}
