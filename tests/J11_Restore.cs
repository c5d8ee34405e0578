/*
 * Buys two Linux-only products against a paying store, then adds an OpInAppRestoreAllPurchases.
 * The restore must spawn each product's restore prefab, show the success alert with its three
 * texts, leave the state at "Menu" and keep each count at 1.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J11_Restore : EngineTest
{
	/// <summary>
	/// Each product has one Linux id "&lt;id&gt;.std", nothing to spawn on purchase, and one
	/// restore prefab "&lt;id&gt;Restored".
	/// </summary>
	static PurchasableProduct Product(string id) => new PurchasableProduct { TheProductId = id,
		ThePlatformId = new[] { new RuntimePlatformId { TheRuntimePlatform = new[] { RuntimePlatform.LinuxPlayer }, TheId = id + ".std" } },
		InstantiateOnMakePurchase = new GameObject[0], InstantiateOnRestorePurchase = new[] { Host.Prefab(id + "Restored") } };

	[Fact]
	public void RestoreBringsBackEachPaidProductOnceAndAlerts()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		Prefabs(new[] { "Popup", "Row", "Column", "Header", "Paragraph", "InlineContainer", "Button" }.Select(s => Style(s, 30, "HeaderParagraphButton".Contains(s), 50)));
		new GameObject("Ui", typeof(UiHandler));
		Add<Statehandler>(new GameObject("State"), s => s.UiState = "Menu");
		GameObject alert = Host.Prefab("Alert");
		alert.AddComponent<UiAlert>();
		OpInAppPurchaseHandler handler = Add<OpInAppPurchaseHandler>(new GameObject("Iap"), h => { h.InitOnAwake = true; h.AlertPopup = alert;
			h.PurchasableProducts = new[] { Product("A"), Product("B") }; });
		Host.StorePays(true);
		foreach (string id in new[] { "A", "B" })
		{
			handler.MakePurchase(id);
			Host.Frame();
		}
		// Buying alone must not spawn a restore prefab.
		Assert.Null(GameObject.Find("ARestored(Clone)"));

		new GameObject("Restore", typeof(OpInAppRestoreAllPurchases));
		Host.Frame();
		Assert.Equal(new[] { "Restore Successful.", "All purchases restored.", "Ok" },
			GameObject.Find("Alert(Clone)").GetComponentsInChildren<Text>().Select(t => t.text));
		Assert.Equal("Menu", GlobalVariables.StateHandlerScript.UiState);
		Assert.NotNull(GameObject.Find("ARestored(Clone)"));
		Assert.NotNull(GameObject.Find("BRestored(Clone)"));
		// Counts stay at 1 after the restore, so restoring adds nothing to TimesBought.
		Assert.Equal(new[] { 1, 1 }, handler.PurchasableProducts.Select(p => p.TimesBought));
		NoErrors();
	}
}
