// Stand-in for the Soomla store and the app store's billing behind it. The market always answers
// unpaid; only a test's own call to Market.PayNext may make one purchase go through.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public class VirtualCategory { }
    public class VirtualCurrency { }
    public class VirtualCurrencyPack { }

    public interface IStoreAssets
    {
        int GetVersion();
        VirtualGood[] GetGoods();
        VirtualCategory[] GetCategories();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCurrency[] GetCurrencies();
    }

    public abstract class PurchaseType
    {
        internal abstract bool Buy();
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId { get; }
        public double Price { get; }
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
        /// <summary>
        /// This charges at once through Market instead of the platform's billing flow, so
        /// OnItemPurchased fires before BuyItem returns; with the real Soomla store it fires later,
        /// once the market purchase completes.
        /// </summary>
        internal override bool Buy() { return Market.Charge(ProductId); }
    }

    /// <summary>The app store's billing: unpaid, unless a test paid for the next purchase.</summary>
    public static class Market
    {
        static bool paid;

        /// <summary>For tests only: the next purchase is paid.</summary>
        public static void PayNext() { paid = true; }

        internal static bool Charge(string productId)
        {
            bool result = paid;
            paid = false;
            return result;
        }

        internal static void Reset() { paid = false; }
    }

    public abstract class PurchasableVirtualItem
    {
        public string ItemId { get; }
        public string ID { get { return ItemId; } }
        public string Name { get; }
        public PurchaseType PurchaseType { get; }

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
        {
            Name = name;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class EquippableVG : VirtualGood
    {
        public enum EquippingModel { LOCAL, CATEGORY, GLOBAL }

        public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
        public static Action OnSoomlaStoreInitialized = delegate { };
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
        public static bool Initialized { get; private set; }

        public static bool Initialize(IStoreAssets storeAssets)
        {
            foreach (VirtualGood good in storeAssets.GetGoods()) goods[good.ItemId] = good;
            Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized();
            return true;
        }

        internal static void Reset()
        {
            goods.Clear();
            Initialized = false;
            Market.Reset();
            StoreEvents.OnItemPurchased = delegate { };
            StoreEvents.OnSoomlaStoreInitialized = delegate { };
        }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            VirtualGood good;
            if (!SoomlaStore.goods.TryGetValue(itemId, out good)) throw new ArgumentException("No virtual good with id " + itemId);
            if (good.PurchaseType.Buy()) StoreEvents.OnItemPurchased(good, "");
        }
    }
}
