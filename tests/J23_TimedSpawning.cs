/*
 * Tests trigger-driven spawning and destroying. The instantiate/destroy component acts 17 frames
 * after its id and must keep an id that arrives before its own Start. A delay object triggers an
 * in-place UI swap and then spawns under a named parent. A trigger volume spawns once, and a
 * finder clicks buttons under named objects. Spawned objects are found by their "(Clone)" names.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J23_TimedSpawning : EngineTest
{
	static GameObject Find(string n) { return GameObject.Find(n); }

	[Fact]
	public void TriggerIdSpawnsAndDestroys17FixedStepsLater()
	{
		GameObject coin = Host.Prefab("Coin"), old = new GameObject("Old"), spawner = new GameObject("Spawner");
		coin.transform.position = new Vector3(1, 0, 0);
		spawner.transform.position = new Vector3(5, 0, 0);
		// With AddMyPosition the clone lands at the prefab's x of 1 plus the spawner's x of 5,
		// giving 6.
		Add<opC_H_InstantiateDestroy>(spawner, d => { d.TriggerIds = new[] { "Go" }; d.GameObjectsToInstantiate = new[] { coin };
			d.IAtPositionZero = false; d.AddMyPosition = true; d.GameObjectsToDestroy = new[] { old }; });
		Host.Frame();
		spawner.SendMessage("TriggerIdFromSendMessage", "Go");
		// After 16 frames nothing has happened yet. Everything happens on the 17th.
		Host.Frame(16);
		Assert.True(Find("Coin(Clone)") == null && old);
		Host.Frame();
		Assert.Equal(new Vector3(6, 0, 0), Find("Coin(Clone)").transform.position);
		// The spawner is destroyed along with the listed object.
		Assert.True(old == null && spawner == null);
		NoErrors();
	}

	[Fact]
	public void TriggerIdFromSiblingStartBeforeOwnStartIsKept()
	{
		GameObject coin = Host.Prefab("Coin"), spawner = new GameObject("Spawner");
		// The broadcaster sends "Go" to its own object from its Start, possibly before the
		// spawner's Start has run. The spawner must still act on it.
		Add<opC_H_BroadCastTriggerId>(spawner, b => { b.TriggerId = "Go"; b.BroadcastToGameObjects = new[] { spawner }; });
		Add<opC_H_InstantiateDestroy>(spawner, d => { d.TriggerIds = new[] { "Go" }; d.GameObjectsToInstantiate = new[] { coin }; d.GameObjectsToDestroy = new GameObject[0]; });
		Host.Frame(17);
		Assert.True(Find("Coin(Clone)") && spawner == null);
		NoErrors();
	}

	[Fact]
	public void DelayObjectTriggersInPlaceSwapThenSpawnsUnderNamedParent()
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		Add<UiHandler>(new GameObject("Ui"), u => u.theCanvas = canvas);
		GameObject next = Host.Prefab("Next"), spawn = Host.Prefab("Spawn"), delay = Host.Prefab("Delay");
		next.AddComponent<RectTransform>();
		// The spawned prefab moves under "Canvas" on Awake. The delay prefab broadcasts "Go" after
		// InstantiateAfter frames.
		spawn.AddComponent<opC_H_ParentToNamedOnAwake>().ParentGameObjectName = "Canvas";
		delay.AddComponent<opC_H_BroadCastTriggerId>().TriggerId = "Go";
		delay.GetComponent<opC_H_BroadCastTriggerId>().BroadcastToGameObjects = new GameObject[0];
		delay.AddComponent<UiInstantiateDelay>().InstantiateAfter = 2;
		GameObject tile = new GameObject("Tile", typeof(RectTransform));
		tile.transform.SetParent(canvas.transform);
		RectTransform rt = tile.GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(10, 20);
		rt.sizeDelta = new Vector2(30, 40);
		// The tile holds the prefab it is swapped for.
		Add<GameObjectVariable>(tile, v => v.TheGameObject = next);
		Add<UiInstantiateInPlaceAndDestroyOnTrigger>(tile, u => { u.TriggerIds = new[] { "Go" }; u.WaitForFrames = 1; });
		// The starter instantiates the delay object, adds "Tile" to its broadcast targets and
		// hands it the prefab to spawn.
		Add<opC_H_InstantiateWithIntantiateDelay>(new GameObject("Starter"), s => { s.InitOnStart = true; s.InstantiateDelayGameObject = delay;
			s.AddNamedToBroadcast = new[] { "Tile" }; s.AddNamedToSendMessage = new string[0]; s.TheGameObjectsToInstantiate = new[] { spawn }; });
		Host.Frame();
		Assert.Equal(canvas.transform, Find("Delay(Clone)").transform.parent);
		Host.Frame(2);
		RectTransform swapped = Find("Next(Clone)").GetComponent<RectTransform>();
		// The tile has been swapped for the Next clone, which keeps its parent, anchored position
		// and size. The spawn has not appeared yet.
		Assert.True(tile == null && Find("Spawn(Clone)") == null);
		Assert.Equal(canvas.transform, swapped.parent);
		Assert.Equal(new Vector2(10, 20), swapped.anchoredPosition);
		Assert.Equal(new Vector2(30, 40), swapped.sizeDelta);
		Host.Frame();
		// One frame later the spawn is under the canvas and the delay object is gone.
		Assert.Equal(canvas.transform, Find("Spawn(Clone)").transform.parent);
		Assert.True(Find("Delay(Clone)") == null);
		NoErrors();
	}

	[Fact]
	public void EnteringColliderSpawnsAtOffsetOnceWhenComponentGoes()
	{
		GameObject coin = Host.Prefab("Coin"), trap = new GameObject("Trap", typeof(BoxCollider)), mover = new GameObject("Mover", typeof(BoxCollider));
		coin.transform.position = new Vector3(1, 0, 0);
		// The trap and the mover overlap from the start, so entry happens on the first frame.
		trap.transform.position = mover.transform.position = new Vector3(0, 2, 0);
		Add<opC_H_InstantiateOnTriggerEnter>(trap, t => { t.GameObjectsToInstantiate = new[] { coin }; t.DestroyComponentOnExecute = true; });
		Host.Frame();
		GameObject first = Find("Coin(Clone)");
		// The prefab's offset (1,0,0) is added to the trap's position (0,2,0).
		Assert.Equal(new Vector3(1, 2, 0), first.transform.position);
		// Renaming the first coin means a later Find for "Coin(Clone)" can only see a second
		// spawn.
		first.name = "First";
		mover.transform.position = new Vector3(9, 0, 0);
		Host.Frame();
		mover.transform.position = new Vector3(0, 2, 0);
		Host.Frame();
		// The mover leaves and re-enters, but nothing spawns because the component removed itself
		// after the first execute.
		Assert.True(Find("Coin(Clone)") == null);
		NoErrors();
	}

	[Fact]
	public void FinderClicksButtonsUnderNamedObject()
	{
		new GameObject("Touch", typeof(opC_To2_Handler));
		GameObject popup = new GameObject("Popup"), button = new GameObject("Button");
		button.transform.SetParent(popup.transform);
		Add<UiButtonInstantiateOnClick>(button, b => { b.TheGameObject = Host.Prefab("Next"); b.TheUiRootGameObject = popup; });
		GameObject finder = new GameObject("Finder");
		// The missing "Nobody" is passed over. The click happens while the component is added,
		// before any frame runs.
		Add<FIndGameObjectAndClickButtonsInChildren>(finder, f => { f.FindGameObjectsNamed = new[] { "Nobody", "Popup" }; f.DoDestroyGameObject = true; });
		Assert.True(Find("Next(Clone)"));
		Host.Frame();
		// On the next frame both the popup and the finder itself are destroyed.
		Assert.True(popup == null && finder == null);
		NoErrors();
	}
}
