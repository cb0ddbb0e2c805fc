// Stand-in for the Soomla store (Soomla, Soomla.Store) and the market behind it. The market answers
// unpaid: nothing is granted unless a test's own call has put the item in Market.Paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		VirtualGood[] GetGoods ();
	}

	public class PurchasableVirtualItem {
		public string Name, Description, ItemId;

		public PurchasableVirtualItem (string name, string description, string itemId) {
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood (string name, string description, string itemId) : base (name, description, itemId) { }
	}

	/// <summary>A good bought once and kept.</summary>
	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId) : base (name, description, itemId) { }
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<string> OnUnexpectedErrorInStore;
	}

	/// <summary>The market's account: the item ids it holds as paid.</summary>
	public static class Market {
		public static readonly HashSet<string> Paid = new HashSet<string> ();
	}

	public static class SoomlaStore {
		internal static VirtualGood[] goods = new VirtualGood[0];

		/// <summary>Registers the goods; listeners from an earlier start of the game are dropped.</summary>
		public static void Initialize (IStoreAssets storeAssets) {
			goods = storeAssets.GetGoods ();
			StoreEvents.OnMarketPurchaseStarted = StoreEvents.OnItemPurchaseStarted = null;
			StoreEvents.OnMarketPurchase = null;
			StoreEvents.OnItemPurchased = null;
			StoreEvents.OnUnexpectedErrorInStore = null;
			Debug.Log ("Soomla: store initialized with " + goods.Length + " goods");
		}

		/// <summary>Grants again every good that the market holds as paid.</summary>
		public static void RestoreTransactions () {
			Debug.Log ("Soomla: restoring transactions");
			foreach (VirtualGood good in goods.Where (g => Market.Paid.Contains (g.ItemId))) {
				Grant (good);
			}
		}

		internal static void Grant (PurchasableVirtualItem item) {
			StoreEvents.OnMarketPurchase?.Invoke (item, "", new Dictionary<string, string> ());
			StoreEvents.OnItemPurchased?.Invoke (item, "");
		}
	}

	public static class StoreInventory {
		public static void BuyItem (string itemId) {
			VirtualGood good = SoomlaStore.goods.FirstOrDefault (g => g.ItemId == itemId);
			if (good == null) {
				StoreEvents.OnUnexpectedErrorInStore?.Invoke ("no item " + itemId);
				return;
			}
			StoreEvents.OnMarketPurchaseStarted?.Invoke (good);
			if (Market.Paid.Contains (itemId)) {
				SoomlaStore.Grant (good);
			} else {
				Debug.Log ("Market: " + itemId + " not paid");
			}
		}
	}
}
