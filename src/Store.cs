/*
 * Shows an interstitial unless ads were removed, and the back button returns to the scene saved in
 * GameManager.sceneNo.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class Store : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool(AppConstants.UNLOCK_REMOVEADS)) {
			adsManager.Instance.showAdmobIntertitial ();
		}
	}

	public void backBtn(){
		Application.LoadLevel (GameManager.Instance.sceneNo);
	}

	/// <summary>
	/// Values 1 to 3 buy SoomlaTest.goods 0 to 2. Any other value only plays the click sound.
	/// </summary>
	public void buyItem(int i){
		GameObject.Find("btnClick").GetComponent<AudioSource>().Play();
		if (i == 1) {
			StoreInventory.BuyItem (SoomlaTest.goods [0].ItemId);//flavours
		} 
		if (i == 2) {
			StoreInventory.BuyItem (SoomlaTest.goods [1].ItemId);//removeads
		} 
		if(i == 3) {
			StoreInventory.BuyItem (SoomlaTest.goods [2].ItemId);//unlock everything
		} 
	}

}
