/*
 * Handles in-app purchases through the OpenIAB plugin. Init passes store options to OpenIAB.init,
 * and the plugin reports back through OpenIABEventManager events, whose handlers are attached only
 * while this component is enabled. billingSupportedEvent alone sets the initialized flag, and
 * until then Purchase and PurchaseSubscription call Init instead of buying. A successful SKU_ADMOB
 * purchase is saved in PlayerPrefs and passed to ManagerGoogle, while every other event is only
 * logged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using OnePF;

public class BillingManager : MonoBehaviour
{
    // SKUs for our products: the IDs we used when entering our products in the Google Developer Console
	public const string SKU_ADMOB = "admob";
	public const string SKU_ADMOBCRY5 = "cry5";
	public const string SKU_ADMOBCRY10 = "10";
	public const string SKU_ADMOBCRY20 = "20";
	public const string SKU_ADMOBCRY50 = "cry50";
	public const string SKU_ADMOBCRY100 = "cry100";
	
	// Public key
	private const string PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	/// <summary>
	/// Assigned in Awake, so it refers to the last instance that woke.
	/// </summary>
	public static BillingManager Instance;
	
	// Is initialized
    public bool IsInitialized
    {
        get { return _isInitialized; }
    }
	
	// Set when billing is supported
	bool _isInitialized = false;

	// Products
	Inventory _inventory;
	
	void Awake () 
	{
		Instance = this;
	}
	
	/// <summary>
	/// Handlers are attached here and the same ones are removed in OnDisable, so enable cycles
	/// never stack duplicates.
	/// </summary>
	void OnEnable()
	{
		OpenIABEventManager.billingSupportedEvent 			+= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent 		+= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent 	+= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent 		+= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent 			+= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent 			+= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent 	+= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent 		+= consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent 			-= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent 		-= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent 	-= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent 		-= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent 			-= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent 			-= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent 	-= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent 		-= consumePurchaseFailedEvent;
	}
		
	// Map some only for Google
	public void MapSKU()
	{
		// Maps three of the six SKU constants for the Google store, each to the same string;
		// admob, cry50 and cry100 are not mapped here.
		OpenIAB.mapSku(SKU_ADMOBCRY5, OpenIAB_Android.STORE_GOOGLE, SKU_ADMOBCRY5);
		OpenIAB.mapSku(SKU_ADMOBCRY10, OpenIAB_Android.STORE_GOOGLE, SKU_ADMOBCRY10);
		OpenIAB.mapSku(SKU_ADMOBCRY20, OpenIAB_Android.STORE_GOOGLE, SKU_ADMOBCRY20);
	}

	// Init
	public void Init()
	{
		var options = new Options();
		// Timeouts are in milliseconds: 20 s for inventory checks and 10 s for store discovery.
		// With checkInventory false, init queries no inventory.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
		// Only the Google store gets a key, and VERIFY_ONLY_KNOWN checks purchases only for stores
		// listed here.
		options.storeKeys = new Dictionary<string, string> {{OpenIAB_Android.STORE_GOOGLE, PUBLIC_KEY}};			
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.init(options);
	}

	// Purchase
	public void Purchase(string SKU)
	{
		// A request made before billingSupportedEvent is dropped: Init runs, and the caller must
		// ask again once IsInitialized is true.
		if(_isInitialized)
		{
			OpenIAB.purchaseProduct(SKU, string.Empty);
		}
		
		// Else initialize now
		else
		{
			Init();	
		}
	}
	
	// Purchase subscription
	public void PurchaseSubscription(string SKU)
	{
		if(_isInitialized)
		{
			OpenIAB.purchaseSubscription(SKU, string.Empty);
		}
		
		// Else initialize now
		else
		{
			Init();	
		}
	}
	
	// === Event handlers ===

	void billingSupportedEvent() 
	{
		// This is the only place the flag turns true.
		_isInitialized = true;
        Debug.Log("billingSupportedEvent");
    }
    void billingNotSupportedEvent(string error) 
	{
        Debug.Log("billingNotSupportedEvent: " + error);
    }
    void queryInventorySucceededEvent(Inventory inventory) 
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		// A null result leaves the earlier inventory in place.
		if (inventory != null) 
		{
			_inventory = inventory;
		}
	}
	void queryInventoryFailedEvent(string error) 
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
	}
	void purchaseSucceededEvent(Purchase purchase) 
	{
		Debug.Log ("purchaseSucceededEvent: " + purchase);
		// Only SKU_ADMOB has an effect; the value 1 under the key "admob" keeps the purchase
		// across runs.
		switch(purchase.Sku)
		{
			case SKU_ADMOB:
				PlayerPrefs.SetInt(SKU_ADMOB, 1);
				ManagerGoogle.Instance.DisableAdmob();
				break;
		}
	}
	void purchaseFailedEvent(int errorCode, string errorMessage) 
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
	}
	void consumePurchaseSucceededEvent(Purchase purchase) 
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}
	void consumePurchaseFailedEvent(string error) 
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}

}
