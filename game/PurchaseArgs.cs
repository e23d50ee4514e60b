/*
 * Holds one purchase's item name, transaction receipt and quantity as public fields, which the
 * constructor sets from its three arguments in that order.
 */
using UnityEngine;

public class PurchaseArgs
{
    public string m_PurchasedItem;
    public string m_TransactionReceipt;
    public int m_Quantity;
    public PurchaseArgs(string purchaseItemName, string purchaseItemReceipt, int purchaseItemQuantity)
    {
        m_PurchasedItem = purchaseItemName;
        m_TransactionReceipt = purchaseItemReceipt;
        m_Quantity = purchaseItemQuantity;
    }
}
