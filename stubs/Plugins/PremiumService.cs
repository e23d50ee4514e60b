// Stands in for the premium-currency service that DIContainer hands out: the balance kept in the player prefs.
using UnityEngine;

public class PremiumService
{
    private const string PremiumCurrencyKey = "premium_currency";

    public int Balance { get; private set; }

    public void LoadPremiumCurrency()
    {
        Balance = PlayerPrefs.GetInt(PremiumCurrencyKey, 0);
        Debug.Log("PremiumService: loaded premium currency " + Balance);
    }
}
