// Stand-in for Unibill, the billing service: the virtual currency is kept for real in PlayerPrefs,
// and there is no store here, so a purchase answers unpaid. Only a test's own call of
// CompletePurchase makes one complete.
using System;
using UnityEngine;

public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR
}

public class PurchasableItem
{
	public string name;
	public string localizedPriceString;
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	public static void Initialise()
	{
		onBillerReady?.Invoke(UnibillState.SUCCESS);
	}

	public static decimal GetCurrencyBalance(string currencyId)
	{
		decimal balance;
		decimal.TryParse(PlayerPrefs.GetString("currency." + currencyId), out balance);
		return balance;
	}

	public static void CreditBalance(string currencyId, decimal amount)
	{
		PlayerPrefs.SetString("currency." + currencyId, (GetCurrencyBalance(currencyId) + amount).ToString());
	}

	public static bool DebitBalance(string currencyId, decimal amount)
	{
		if(GetCurrencyBalance(currencyId) < amount)
		{
			return false;
		}
		PlayerPrefs.SetString("currency." + currencyId, (GetCurrencyBalance(currencyId) - amount).ToString());
		return true;
	}

	public static PurchasableItem GetPurchasableItemById(string itemId)
	{
		throw new UnityException("No store catalogue holds " + itemId);
	}

	public static void initiatePurchase(string itemId)
	{
		Debug.Log("Purchase of " + itemId + " not paid");
		onPurchaseFailed?.Invoke(new PurchasableItem { name = itemId });
	}

	/// <summary>For a test's own call only: completes a purchase that pays the given currency.</summary>
	public static void CompletePurchase(string itemId, string currencyId, decimal amount)
	{
		CreditBalance(currencyId, amount);
		onPurchaseCompleteEvent?.Invoke(new PurchaseEvent { PurchasedItem = new PurchasableItem { name = itemId } });
	}
}
