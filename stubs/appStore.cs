// Store (billing) stand-in: answers unpaid; only a test's own call to markPaid makes a product count as bought.
using System.Collections.Generic;
using System.Linq;

public static class appStore
{
    static readonly HashSet<string> paid = new HashSet<string>();

    public static void markPaid(string productId) { paid.Add(productId); }
    public static void clear() { paid.Clear(); }

    // Whether the purchase went through.
    public static bool buy(string productId) { return paid.Contains(productId); }

    // The products bought before.
    public static string[] restore() { return paid.ToArray(); }
}
