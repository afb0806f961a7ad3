// Stand-in for the Soomla store SDK (Soomla.Store): balances of the goods that the assets list, kept
// in the store's own memory. Billing can't be reached: a purchase answers unpaid by failing.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public class VirtualGood
	{
		public string ItemId;
		public VirtualGood(string itemId)
		{
			ItemId = itemId;
		}
	}

	public static class SoomlaStore
	{
		/// <summary>Starts the store with each good of the assets at a balance of zero.</summary>
		public static void Initialize(IStoreAssets assets)
		{
			StoreInventory.balances.Clear();
			foreach (VirtualGood good in assets.GetGoods())
				StoreInventory.balances[good.ItemId] = 0;
		}
	}

	/// <summary>An item the assets don't list throws KeyNotFoundException.</summary>
	public static class StoreInventory
	{
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();
		public static int GetItemBalance(string itemId) => balances[itemId];
		public static void GiveItem(string itemId, int amount) => balances[itemId] += amount;
		public static void TakeItem(string itemId, int amount) => balances[itemId] -= amount;
		public static void BuyItem(string itemId)
		{
			throw new InvalidOperationException("billing unavailable: " + itemId + " is not paid");
		}
	}
}
