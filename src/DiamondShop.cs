/*
 * Sets up the Soomla store, turns UI button ids into store purchases, and, when a purchase
 * completes, adds diamonds to the PlayerPrefs "cash" total. One item also adds to "xp".
 * PlayerPrefs holds the real totals: the cash and ExperiencePoints fields are reloaded from it
 * before each credit and written back after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using vStore = Soomla.Store.vStore;
using Soomla;




public class DiamondShop : MonoBehaviour {
	public int cash;
	public int ExperiencePoints;

	void Start () 
	{	
		// If the store was already initialized elsewhere, Start returns before subscribing, so
		// this instance then receives no purchase callbacks.
		if(SoomlaStore.Initialized){
			return;
		}

		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnSoomlaStoreInitialized += OnInitialized;
		SoomlaStore.Initialize(new vStore.AssetShop());
		 

	}
	/// <summary>
	/// Maps a UI button id from 1 to 4 to a store item; any other id does nothing.
	/// </summary>
	public void BuyItem(int id){
		switch (id) {
		case 1:				
			// premium items
			StoreInventory.BuyItem (vStore.AssetShop.diamondx01.ItemId);
			break;
		case 2:				
			// premium items
			StoreInventory.BuyItem (vStore.AssetShop.diamondx02.ItemId);
			break;
		case 3:				
			// premium items
			StoreInventory.BuyItem (vStore.AssetShop.diamondx03.ItemId);
			break;
		case 4:				
			// premium items
			StoreInventory.BuyItem (vStore.AssetShop.diamondx04.ItemId);
			break;
		}
	}

	private void OnInitialized(){
	}

	/// <summary>
	/// Each branch reloads cash from PlayerPrefs, using 0 when the key is missing, before adding.
	/// For example, a stored 5 plus 30 saves 35. Unmatched item IDs change nothing.
	/// </summary>
	public void OnItemPurchased(PurchasableVirtualItem pvi, string payload) {
		switch (pvi.ID) {
		case "diamond1":
			if (PlayerPrefs.HasKey ("cash")) {
				cash = PlayerPrefs.GetInt ("cash");
			} else {
				cash = 0;
			}
			cash =cash+10;
			PlayerPrefs.SetInt ("cash", cash);
			break;
		case "diamond02":
			if (PlayerPrefs.HasKey ("cash")) {
				cash = PlayerPrefs.GetInt ("cash");
			} else {
				cash = 0;
			}
			cash = cash+30;
			PlayerPrefs.SetInt ("cash",cash);
			break;
		case "diamond03":
			if (PlayerPrefs.HasKey ("cash")) {
				cash = PlayerPrefs.GetInt ("cash");
			} else {
				cash = 0;
			}
			cash = cash+965;
			PlayerPrefs.SetInt ("cash",cash);
			break;

		case "diamond04":
			if (PlayerPrefs.HasKey ("cash")) {
				cash = PlayerPrefs.GetInt ("cash");
			} else {
				cash = 0;
			}
			// Only this branch also grants 250 xp, read and saved the same way as cash.
			if (PlayerPrefs.HasKey ("xp")) {
				ExperiencePoints = PlayerPrefs.GetInt ("xp");
			} else {
				ExperiencePoints = 0;
			}
			cash = cash+965;
			ExperiencePoints = ExperiencePoints + 250;
			PlayerPrefs.SetInt ("cash",cash);
			PlayerPrefs.SetInt ("xp",ExperiencePoints);
			break;
			
		}
		}
		
}
