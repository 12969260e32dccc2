/*
 * Wraps Unity IAP for a fixed set of consumable gold packs. Callers take the lazily created
 * Instance, call Init to build the product catalogue and start initialization, then buy by tier
 * index with BuyConsumable. The store answers through the IStoreListener callbacks. OnInitialized
 * keeps the controller, the extension provider and Products. ProcessPurchase credits gold, saves
 * the account, notifies the player and sends analytics, and OnPurchaseFailed shows the failure.
 * The controller and provider are static, so every instance shares one store state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : IStoreListener
{
	private static Purchaser s_Instance;

	// The Unity Purchasing system.
	private static IStoreController s_StoreController;

	// Storage controller, can be used to restore purchases.
	private static IExtensionProvider s_StoreExtensionProvider;

	/// <summary>
	/// Holds one slot per product the store returned, in the store's order; products not available
	/// to purchase leave their slot null. ProcessPurchase uses its length as its loop bound.
	/// </summary>
	public static Product[] Products;

	// Product identifiers for all products we sell in the game
	private static readonly string[] s_Consumables =
	{
		"goldfather.gold.tier1",
		"goldfather.gold.tier2",
		"goldfather.gold.tier3",
		"goldfather.gold.tier4",
		"goldfather.gold.tier5",
		"goldfather.gold.tier6"
	};

	// Apple app store needs to be set to consumable for in-app purchases
	private static readonly string[] s_AppleStoreIDs =
	{
		"goldfather.gold.tier1",
		"goldfather.gold.tier2",
		"goldfather.gold.tier3",
		"goldfather.gold.tier4",
		"goldfather.gold.tier5",
		"goldfather.gold.tier6"
	};

	// Google Play Store identifiers
	private static readonly string[] s_AndroidStoreIDs =
	{
		"goldfather.gold.tier1",
		"goldfather.gold.tier2",
		"goldfather.gold.tier3",
		"goldfather.gold.tier4",
		"goldfather.gold.tier5",
		"goldfather.gold.tier6"
	};

	// Windows Store identifiers
	private static readonly string[] s_WindowStoreIDs =
	{
		"goldfather.gold.tier1",
		"goldfather.gold.tier2",
		"goldfather.gold.tier3",
		"goldfather.gold.tier4",
		"goldfather.gold.tier5",
		"goldfather.gold.tier6"
	};

	// Gold Rewards
	private static readonly int[] s_Rewards =
	{
		10000,
		33300,
		60500,
		250000,
		610000,
		10000000
	};

	public Purchaser()
	{
	}

	public static Purchaser Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new Purchaser();
			}

			return s_Instance;
		}
	}

	// Called for on-demand IAP initialization
	public void Init()
	{
		// Only the controller is checked, and it stays null until OnInitialized runs, so a call
		// made before that callback reaches InitializePurchasing again.
		if (s_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	private void InitializePurchasing()
	{
		if (IsInitialized())
		{
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		StandardPurchasingModule module = StandardPurchasingModule.Instance();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

		// Add our purchasable product and associate each of the store specific IDs
		for (int i = 0; i < s_Consumables.Length; i++)
		{
			// The tier arrays are parallel: index i gives the product id, its Apple, Google Play
			// and Windows ids, and the gold in s_Rewards, so a new tier needs an entry at the same
			// position in each array.
			builder.AddProduct(s_Consumables[i], ProductType.Consumable, new IDs
			{
				{s_AppleStoreIDs[i], AppleAppStore.Name},
				{s_AndroidStoreIDs[i], GooglePlay.Name},
				{s_WindowStoreIDs[i], WinRT.Name}
			});
		}

		// Initialization is asynchronous; the result arrives later through OnInitialized or
		// OnInitializeFailed on this object.
		UnityPurchasing.Initialize(this, builder);
	}

	// Check state of IAP
	public bool IsInitialized()
	{
		// Both are set only in OnInitialized, so this is false until a successful initialization.
		return s_StoreController != null && s_StoreExtensionProvider != null;
	}

	/// <summary>
	/// i indexes the tier arrays, from 0 for the first tier to 5 for the last; any other value
	/// throws here, outside BuyProductID's try block.
	/// </summary>
	public void BuyConsumable(int i)
	{
		BuyProductID(s_Consumables[i]);
	}

	// Helper setup for Buy processing
	private void BuyProductID(string productId)
	{
		try
		{
			if (IsInitialized())
			{
				Product product = s_StoreController.products.WithID(productId);
				// A product can be absent if the store did not return it, or present but
				// unavailable to purchase; both cases are only logged.
				if (product != null && product.availableToPurchase)
				{
					Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
					s_StoreController.InitiatePurchase(product);
				}
				else
				{
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			}
			else
			{
				Debug.Log("BuyProductID FAIL. Not initialized.");
			}
		}
		catch (Exception e)
		{
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
		}
	}

	// Restore purchases previously made by this customer.
	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");
			var apple = s_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions(result => { Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore."); });
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		// Purchasing has succeeded initializing
		s_StoreController = controller;
		Products = new Product[controller.products.all.Length];
		for (int i = 0; i < controller.products.all.Length; i++)
		{
			Product prod = controller.products.all[i];
			if (prod.availableToPurchase)
			{
				Products[i] = prod;
			}
		}

		// The provider is assigned last, so IsInitialized stays false until the whole method has
		// run.
		s_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check InitializationFailureReason for reason.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		for (int i = 0; i < Products.Length; i++)
		{
			// The matching index selects the reward: a purchase of the third tier's id matches at
			// i = 2 and credits 60500 gold.
			if (String.Equals(args.purchasedProduct.definition.id, s_Consumables[i], StringComparison.Ordinal))
			{
				NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "Transaction was successful!",
				                                                          2f);

				AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_GetMoney);

				AccountManager.Instance.ChangeBalance(s_Rewards[i]);
				SaveManager.Instance.SaveAccount();

				Debug.Log(String.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

				// The FIRST_PURCHASE key records that the first purchase was reported, so only the
				// first matching purchase on the device sends First Time Purchase and every later
				// one sends Purchase Event.
				if(!PlayerPrefs.HasKey("FIRST_PURCHASE"))
				{
					PlayerPrefs.SetInt("FIRST_PURCHASE", 1);

					DateTime firstTime = DateTime.Parse(PlayerPrefs.GetString("FIRST_TIME_DATE"));
					// Both sides are cut to their dates, so the difference is in whole days; two
					// days after the date stored under FIRST_TIME_DATE gives a Time of 2880
					// minutes.
					TimeSpan timeDifference = DateTime.Now.Date - firstTime.Date;

					string eventName = "First Time Purchase";
					Dictionary<string, object> properties =
					new Dictionary<string, object>
					{
						{"Time", timeDifference.TotalMinutes},
						{"Amount", s_Rewards[i]}
					};

					AnalyticsFacade.CreateEvent(eventName, properties);
				}
				else
				{
					string eventName = "Purchase Event";
					Dictionary<string, object> properties =
					new Dictionary<string, object>
					{
						{s_Consumables[i], s_Rewards[i]}
					};

					AnalyticsFacade.CreateEvent(eventName, properties);
				}
			}
		}

		// Complete is returned whether or not an id matched, so the store treats every purchase as
		// finished.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// Unknown is shown to the player as Cancelled; every other reason is shown by its enum
		// name.
		if (failureReason == PurchaseFailureReason.Unknown)
		{
			NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Cancelled", 2f);
		}
		else
		{
			NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "" + failureReason, 2f);
		}

		Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
		                        product.definition.storeSpecificId, failureReason));
	}
}
