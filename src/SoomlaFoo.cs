using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {

	/// <summary>
	/// Index 0 grants remove-ads, 1 all flavours and 2 everything. Fewer than three IDs makes the
	/// purchase handlers throw IndexOutOfRangeException.
	/// </summary>
	public string[] purchaseIDs;

	string s = "<nothing>";
	// Use this game object for initialization
	void Start () {
		Debug.Log ("Initialize Soomla Foo Purchase Items No-"+purchaseIDs.Length);

		SoomlaStore.Initialize(new SoomlaTest(purchaseIDs));

		// in-case of "purchasing" the items are granted directly 
		// and "purchased" is not called again
		// put unlock logic in the "purchasing" 
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;

		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;

		StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
	}

	// Fires when we start a purchase
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {

		Debug.Log("OnMarketPurchaseStarted: "+pvi.ItemId);
		s += "OnMarketPurchaseStarted: "+pvi.ItemId;

	}

	// Fires when we start a purchase
	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {

		Debug.Log("OnItemPurchaseStarted: "+pvi.ItemId);
		s += "OnItemPurchaseStarted: "+pvi.ItemId;

	}


	// Fires when a purchase's completed
	// YOUR GAME MUST LISTEN TO THIS EVENT - MAKE SURE YOUR LOGIC HANDLES RESTORED TRANSACTIONS
	// FOR EXAMPLE - A USER DELETED AND REINSTALLED THE GAME, NOW THE USER CLICKS IN THE UI "RESTORE PURCHASES"
	// THE PRODUCT SHOULD BE GRANTED HERE.
	public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters) {
		Debug.Log("OnMarketPurchase: "+pvi.ItemId);

		// These are independent ifs, so an ID listed twice grants both items. Flags are only ever
		// set to true, so a restored transaction leaves them unchanged.
		if(pvi.ItemId == purchaseIDs[0]){
			Debug.Log("unlock removeads Purchased Successfully !");
			
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_REMOVEADS)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_REMOVEADS,true);
			}
		}

		if(pvi.ItemId == purchaseIDs[1]){
			Debug.Log("unlock flavours Purchased Successfully !");
			
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_ALL_FLAVOURS)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL_FLAVOURS,true);
			}
		}

		if(pvi.ItemId == purchaseIDs[2]){
			Debug.Log("unlock all Purchased Successfully !");
			
			// Only UNLOCK_ALL guards the bundle. Once it is set, the other two flags are not
			// written again here.
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_ALL)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL_FLAVOURS,true);
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_REMOVEADS,true);
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL,true);
			}
		}

		s += "OnMarketPurchase: "+pvi.ItemId;
	}



	// Fires when a purchase's completed
	// YOUR GAME MUST LISTEN TO THIS EVENT - MAKE SURE YOUR LOGIC HANDLES RESTORED TRANSACTIONS
	// FOR EXAMPLE - A USER DELETED AND REINSTALLED THE GAME, NOW THE USER CLICKS IN THE UI "RESTORE PURCHASES"
	// THE PRODUCT SHOULD BE GRANTED HERE.
	public void OnItemPurchased(PurchasableVirtualItem pvi, string item) {
		// This mirrors OnMarketPurchase, so an item is granted whichever of the two events
		// arrives.
		Debug.Log("OnItemPurchased: "+pvi.ItemId);

		if(pvi.ItemId == purchaseIDs[0]){
			Debug.Log("unlock removeads Purchased Successfully !");
			
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_REMOVEADS)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_REMOVEADS,true);
			}
		}
		
		if(pvi.ItemId == purchaseIDs[1]){
			Debug.Log("unlock flavours Purchased Successfully !");
			
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_ALL_FLAVOURS)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL_FLAVOURS,true);
			}
		}
		
		if(pvi.ItemId == purchaseIDs[2]){
			Debug.Log("unlock all Purchased Successfully !");
			
			if(!PlayerPrefsX.GetBool(AppConstants.UNLOCK_ALL)){
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL_FLAVOURS,true);
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_REMOVEADS,true);
				PlayerPrefsX.SetBool(AppConstants.UNLOCK_ALL,true);
			}
		}


		s += "OnItemPurchased: "+pvi.ItemId;

	}


	/// <summary>
	/// This is not subscribed in Start and runs only when called directly.
	/// </summary>
	public void OnStoreControllerInitialized() {
		Debug.Log("OnStoreControllerInitialized");
		s += "OnStoreControllerInitialized";
	}

	public void OnUnexpectedErrorInStore(string err) {
		Debug.Log("OnUnexpectedErrorInStore"+err);
		s += "OnUnexpectedErrorInStore"+err;
	}
}
