/*
 * Checks content keyed to a product's TimesBought. OpInAppTimesBoughtInstantiateSwitch spawns its
 * below set or its equal-and-over set, with platform entries filtered to the running platform.
 * opC_IAP_BoughtTimesDestroyGameObject removes its object according to the count. The second test
 * checks that OpInAppPurchaseOverwriteOrAdd replaces products by id in place and appends new ones,
 * and that OpInAppPurchaseInitOnStart holds store setup back to the first frame.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class J12_Gated : EngineTest
{
	static PurchasableProduct Product(string id, string platformId, RuntimePlatform on = RuntimePlatform.LinuxPlayer) => new PurchasableProduct { TheProductId = id,
		ThePlatformId = new[] { new RuntimePlatformId { TheRuntimePlatform = new[] { on }, TheId = platformId } },
		InstantiateOnMakePurchase = new GameObject[0], InstantiateOnRestorePurchase = new GameObject[0] };

	static PlatformGameObject On(RuntimePlatform p, string name) => new PlatformGameObject { TheRuntimePlatform = new[] { p }, TheGameObject = Host.Prefab(name) };

	/// <summary>
	/// Keyed to "Full": under the count it must spawn Below and the Linux-only BelowHere, never the
	/// iOS entry on the test host; at or over, Over.
	/// </summary>
	static void Switch() => Add<OpInAppTimesBoughtInstantiateSwitch>(new GameObject("Switch"), s => { s.TheProductId = "Full";
		s.InstantiateIfBelow = new[] { Host.Prefab("Below") }; s.InstantiateIfEqualAndOver = new[] { Host.Prefab("Over") };
		s.PlatformInstantiateIfBelow = new[] { On(RuntimePlatform.LinuxPlayer, "BelowHere"), On(RuntimePlatform.IPhonePlayer, "BelowIos") };
		s.PlatformInstantiateIfEqualAndOver = new PlatformGameObject[0]; });

	/// <summary>
	/// With ifOver true the object goes once the count reaches 1; with false it goes while the
	/// count is still 0; both listen for the trigger id "Bought".
	/// </summary>
	static GameObject Destroyer(string name, bool ifOver) => Add<opC_IAP_BoughtTimesDestroyGameObject>(new GameObject(name), d => {
		d.TheProductId = "Full"; d.DestroyIfEqualOrOver = ifOver; d.TriggerIds = new[] { "Bought" }; }).gameObject;

	[Fact]
	public void ContentFollowsTimesBoughtBelowThenAtOrOverAfterAPaidPurchase()
	{
		Add<Statehandler>(new GameObject("State"));
		OpInAppPurchaseHandler handler = Add<OpInAppPurchaseHandler>(new GameObject("Iap"), h => { h.InitOnAwake = true;
			h.PurchasableProducts = new[] { Product("Other", "other.std"), Product("Full", "full.std") }; });
		Switch();
		GameObject ad = Destroyer("Ad", true);
		Destroyer("Bonus", false);
		// After the first frame at count 0, Bonus (destroyed below) is gone while Ad (destroyed at
		// or over) stays.
		Host.Frame();
		Assert.NotNull(GameObject.Find("Below(Clone)"));
		Assert.NotNull(GameObject.Find("BelowHere(Clone)"));
		Assert.Null(GameObject.Find("BelowIos(Clone)"));
		Assert.Null(GameObject.Find("Over(Clone)"));
		Assert.NotNull(GameObject.Find("Ad"));
		Assert.Null(GameObject.Find("Bonus"));

		Host.StorePays(true);
		handler.MakePurchase("Full");
		Host.Frame();
		// A new switch is added after the purchase so it reads the count of 1 and spawns Over.
		Switch();
		// Ad is checked only after its trigger id arrives, now with the count at 1.
		ad.SendMessage("TriggerIdFromSendMessage", "Bought");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Over(Clone)"));
		Assert.Null(GameObject.Find("Ad"));
		NoErrors();
	}

	[Fact]
	public void OverwriteOrAddReplacesKeepingCountAndIdsAppendsAndInitOnStartInits()
	{
		OpInAppPurchaseHandler handler = Add<OpInAppPurchaseHandler>(new GameObject("Iap"), h =>
			h.PurchasableProducts = new[] { Product("A", "a.std"), Product("C", "c.std") });
		PurchasableProduct a = Product("A", "a.ios", RuntimePlatform.IPhonePlayer), b = Product("B", "b.std");
		a.TimesBought = 5;
		Add<OpInAppPurchaseOverwriteOrAdd>(new GameObject("Add"), o => o.PurchasableProducts = new[] { a, b });
		// A matching id overwrites at its own slot: a replaces the first A, C stays second, and
		// the new B is appended third.
		Assert.Equal(new[] { a, handler.PurchasableProducts[1], b }, handler.PurchasableProducts);
		// The handler holds a itself, with its count of 5 set back to the old 0 and, by default,
		// its platform id set back to "a.std" instead of "a.ios".
		Assert.Equal(0, a.TimesBought);
		Assert.Equal("a.std", a.ThePlatformId[0].TheId);
		// With KeepThePlatformIdOnOverwrite false, the incoming id "a.new" is kept; the store
		// listing below shows it.
		Add<OpInAppPurchaseOverwriteOrAdd>(new GameObject("Add"), o => { o.KeepThePlatformIdOnOverwrite = false; o.PurchasableProducts = new[] { Product("A", "a.new") }; });

		Add<OpInAppPurchaseInitOnStart>(new GameObject("Init"), i => i.InitOnStart = true);
		// InitOnAwake is left unset here, so no store controller exists until InitOnStart acts on
		// the first frame.
		Assert.Null(handler.m_StoreController);
		Host.Frame();
		Assert.Equal(new[] { "a.new", "c.std", "b.std" }, handler.m_StoreController.products.all.Select(p => p.definition.id));
		NoErrors();
	}
}
