// Stands in for the billing plug-in (PurchaseSystemManager): nothing is paid, so a purchase fails unless a test marked the product paid.
// The answer comes in the next frame, as the store's reply does.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PurchaseSystemManager
{
    public static event Action<PurchaseArgs> ItemPurchased;
    public static event Action PurchaseFailed;

    private static readonly HashSet<string> s_PaidForTest = new HashSet<string>();

    public static void PurchaseItem(string productId)
    {
        Engine.RunNextFrame(() => Answer(productId));
    }

    private static void Answer(string productId)
    {
        if (s_PaidForTest.Contains(productId))
        {
            Debug.Log("Billing: " + productId + " purchased");
            if (ItemPurchased != null)
            {
                ItemPurchased(new PurchaseArgs(productId, "test-receipt-" + productId, 1));
            }
        }
        else
        {
            Debug.Log("Billing: purchase of " + productId + " failed (not paid)");
            if (PurchaseFailed != null)
            {
                PurchaseFailed();
            }
        }
    }

    // Only a test's own call marks a product paid.
    public static void MarkPaidForTest(string productId)
    {
        s_PaidForTest.Add(productId);
    }

    // Clears the paid marks and the handlers left by earlier runs.
    public static void Reset()
    {
        s_PaidForTest.Clear();
        ItemPurchased = null;
        PurchaseFailed = null;
    }
}
