/*
 * Exercises the purchase flow of OpInAppPurchaseHandler. Build makes the UI prefabs, a state
 * handler in "Menu" and a handler that initialises on awake. Buy adds an OpInAppPurchase for
 * "Full" and expects the state to pass through "AsyncMakePurchase" and return to "Menu" over two
 * frames. A declined purchase must alert through either alert type and change no count, clone or
 * PlayerPrefs entry. A paid one must count, spawn "Bought", and be read back by a second handler,
 * which spawns "Loaded".
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J10_Buy : EngineTest
{
	OpInAppPurchaseHandler handler;

	/// <summary>
	/// Turns a prefab into an alert popup by adding the given alert component, so one flow can be
	/// checked against either alert type.
	/// </summary>
	static GameObject Alert<T>(string name) where T : Component
	{
		GameObject p = Host.Prefab(name);
		p.AddComponent<T>();
		return p;
	}

	// Sold on iOS under one id, on OSX and Linux under another.
	static PurchasableProduct Full() => new PurchasableProduct { TheProductId = "Full",
		ThePlatformId = new[] { new RuntimePlatformId { TheRuntimePlatform = new[] { RuntimePlatform.IPhonePlayer }, TheId = "full.ios" },
			new RuntimePlatformId { TheRuntimePlatform = new[] { RuntimePlatform.OSXPlayer, RuntimePlatform.LinuxPlayer }, TheId = "full.std" } },
		InstantiateOnMakePurchase = new[] { Host.Prefab("Bought") }, InstantiateOnRestorePurchase = new GameObject[0],
		InstantiateOnGetIapPlayerPrefs = new[] { Host.Prefab("Loaded") } };

	static OpInAppPurchaseHandler Handler(params PurchasableProduct[] products) =>
		Add<OpInAppPurchaseHandler>(new GameObject("Iap"), h => { h.InitOnAwake = true; h.AlertPopup = Alert<UiAlert>("Alert"); h.PurchasableProducts = products; });

	void Build(params PurchasableProduct[] products)
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		// Only Header, Paragraph and Button are substrings of "HeaderParagraphButton", so just
		// those three styles get true as the third argument.
		Prefabs(new[] { "Popup", "Row", "Column", "Header", "Paragraph", "InlineContainer", "Button" }.Select(s => Style(s, 30, "HeaderParagraphButton".Contains(s), 50)));
		new GameObject("Ui", typeof(UiHandler));
		Add<Statehandler>(new GameObject("State"), s => s.UiState = "Menu");
		handler = Handler(products);
	}

	void Buy()
	{
		Add<OpInAppPurchase>(new GameObject("Buy"), b => b.TheProductId = "Full");
		Host.Frame();
		Assert.Equal("AsyncMakePurchase", GlobalVariables.StateHandlerScript.UiState);
		Host.Frame();
		Assert.Equal("Menu", GlobalVariables.StateHandlerScript.UiState);
	}

	[Fact]
	public void DeclinedPurchaseAlertsThroughEitherAlertAndChangesNothing()
	{
		PurchasableProduct iosOnly = new PurchasableProduct { TheProductId = "Ios",
			ThePlatformId = new[] { new RuntimePlatformId { TheRuntimePlatform = new[] { RuntimePlatform.IPhonePlayer }, TheId = "ios.only" } } };
		Build(Full(), iosOnly);
		// On the test host only "full.std" registers with the store: the iOS-only product and
		// Full's iOS id are left out.
		Assert.Equal(new[] { "full.std" }, handler.m_StoreController.products.all.Select(p => p.definition.id));
		// StorePays is never called in this test, so both purchases come back declined; the first
		// pass uses the UiAlert popup from Handler, the second a ppFS_UiAlert.
		foreach (GameObject alert in new[] { handler.AlertPopup, Alert<ppFS_UiAlert>("FsAlert") })
		{
			handler.AlertPopup = alert;
			Buy();
			Assert.Equal(new[] { "Purchase Failed.", "PaymentDeclined", "Ok" },
				GameObject.Find(alert.name + "(Clone)").GetComponentsInChildren<Text>().Select(t => t.text));
		}
		Assert.Equal(0, handler.PurchasableProducts[0].TimesBought);
		Assert.Null(GameObject.Find("Bought(Clone)"));
		// No PlayerPrefs key under the handler's name shows a declined purchase saves nothing.
		Assert.False(PlayerPrefs.HasKey("OpInAppPurchaseHandler"));
		NoErrors();
	}

	[Fact]
	public void PaidPurchaseCountsInstantiatesAndIsLoadedByALaterHandler()
	{
		Build(Full());
		Host.StorePays(true);
		Buy();
		Assert.Equal(1, handler.PurchasableProducts[0].TimesBought);
		Assert.NotNull(GameObject.Find("Bought(Clone)"));
		Assert.Null(GameObject.Find("Alert(Clone)"));
		Assert.Null(GameObject.Find("Loaded(Clone)"));
		// A second handler built for a new Full product must read the saved count of 1 back and
		// spawn "Loaded", which the buying handler did not.
		Assert.Equal(1, Handler(Full()).PurchasableProducts[0].TimesBought);
		Assert.NotNull(GameObject.Find("Loaded(Clone)"));
		NoErrors();
	}
}
