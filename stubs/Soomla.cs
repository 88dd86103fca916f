// Stand-in for Soomla's store (Soomla.Store), a billing service: balances are kept in memory, each 0
// (unpaid) until GiveItem raises it; no setting or file raises one.
namespace Soomla.Store
{
    using System.Collections.Generic;
    using UnityEngine;

    public static class StoreInventory
    {
        private static Dictionary<string, int> balances = new Dictionary<string, int>();

        public static void GiveItem(string itemId, int amount)
        {
            balances[itemId] = GetItemBalance(itemId) + amount;
            Debug.Log("GiveItem " + itemId + " " + amount + ", balance " + balances[itemId]);
        }

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return balances.TryGetValue(itemId, out balance) ? balance : 0;
        }
    }
}
