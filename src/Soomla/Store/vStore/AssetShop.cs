using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.vStore {
	/// <summary>
	/// This class defines our game's economy, which contains virtual goods, currencies (and currency
	/// packs), virtual categories and non-consumable items.
	/// </summary>
	public class AssetShop : IStoreAssets {
		
		#region Virtual Currencies

		#endregion

		#region Virtual Goods
		
		/// <summary>
		/// These IDs serve both as store item IDs and as the market product IDs passed to
		/// PurchaseWithMarket; they must match the products set up in the app stores, and balances
		/// are kept under them, so renaming one detaches earlier purchases.
		/// </summary>
		public const string diamond01 = "diamond1";
		public const string diamond02 = "diamond02";
		public const string diamond03 = "diamond03";
		public const string diamond04 = "diamond04";
		public const string mini_gun = "minigun_arma";
		public const string impulsor_gun = "impulsor_arma";


		/// <summary>
		/// The price given here is what SOOMLA is told for the market item; the market listing sets
		/// what the buyer is charged.
		/// </summary>
		public static VirtualGood diamondx01 = new EquippableVG(
			EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
			"x10 diamond",                                // Name
			string.Empty,                                       // Description
			diamond01, // Item ID
			new PurchaseWithMarket(diamond01, 2.00));
		public static VirtualGood diamondx02 = new EquippableVG(
			EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
			"x30 diamond",                                // Name
			string.Empty,                                       // Description
			diamond02, // Item ID
			new PurchaseWithMarket(diamond02, 8.00));
		public static VirtualGood diamondx03 = new EquippableVG(
			EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
			"x965 diamond",                                // Name
			string.Empty,                                       // Description
			diamond03, // Item ID
			new PurchaseWithMarket(diamond03, 50.00));
		public static VirtualGood diamondx04 = new EquippableVG(
			EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
			"x965 diamond e +250xp",                                // Name
			string.Empty,                                       // Description
			diamond04, // Item ID
			new PurchaseWithMarket(diamond04, 65.00));
        public static VirtualGood Impulsor = new EquippableVG(
            EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
            "Mini Gun",                                // Name
            string.Empty,                                       // Description
            impulsor_gun, // Item ID
            new PurchaseWithMarket(impulsor_gun, 5.00));
        public static VirtualGood MiniGun = new EquippableVG(
			EquippableVG.EquippingModel.LOCAL,                                       // Asset can be equipped (only one out of all the equippable item can be active at the same time)
			"Mini Gun",                                // Name
			string.Empty,                                       // Description
			mini_gun, // Item ID
			new PurchaseWithMarket(mini_gun, 10.00));


		#endregion
		
		#region Virtual Categories

		// Note: Virtual Categories are not in use at the moment.
		
		#endregion

		/** IStoreAssets **/

		public int GetVersion() {
			// SOOMLA reloads stored asset metadata only when this version rises, so raise it after
			// changing any item here.
			return 0;
		}

		public VirtualGood[] GetGoods()
		{
			// Only goods returned here are registered with the store; a good defined above but
			// left out cannot be bought.
			return new VirtualGood[]{diamondx01, diamondx02, diamondx03, diamondx04, MiniGun, Impulsor};
		}

		// Not in use right now.
		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[]{};
		}

		// Not in use right now.
		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[]{};
		}

		/// <summary>
		/// With no currencies or packs, every good is bought with real money through the market.
		/// </summary>
		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[]{};
		}
	}
}
