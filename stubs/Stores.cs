// Stand-in for the app store's billing: it answers every purchase unpaid unless a test sets pays, and remembers what it was paid for.
using System;
using System.Collections.Generic;

namespace Stores
{
    public static class Store
    {
        public static bool pays;
        static List<string> bought = new List<string>();

        public static void Buy(string productId, Action onPaid)
        {
            Console.WriteLine("Store: " + productId + (pays ? " paid" : " unpaid"));
            if (pays)
            {
                bought.Add(productId);
                onPaid();
            }
        }

        public static void Restore(Action<string> onRestored)
        {
            Console.WriteLine("Store: restores [" + string.Join(", ", bought) + "]");
            bought.ForEach(onRestored);
        }
    }
}
