/*
 * Tests the named prefab registry and lookups into it. An overwrite-or-add list replaces entries
 * with the same name and appends new ones. The instantiate component looks up a name and spawns:
 * on Start under itself, or after a delayed trigger picking one of several prefabs at random, or
 * immediately on a trigger.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J24_PrefabRegistry : EngineTest
{
	static opC_Prefab Entry(string name, params GameObject[] gos) { return new opC_Prefab { TheName = name, GameObjects = gos }; }

	/// <summary>
	/// The loop counts objects named n, renaming each one it finds to "x" so the next Find moves
	/// on. Objects it counts cannot be found by that name again.
	/// </summary>
	static int Count(string n) { int k = 0; for (GameObject g; (g = GameObject.Find(n)) != null; k++) g.name = "x"; return k; }

	GameObject b;
	opC_PrefabHandler handler;

	/// <summary>
	/// Runs before each test: "Tree" ends up as b, "Bush" stays d, and "Rock" (c, d) is appended.
	/// </summary>
	public J24_PrefabRegistry()
	{
		b = Host.Prefab("B");
		GameObject a = Host.Prefab("A"), c = Host.Prefab("C"), d = Host.Prefab("D");
		handler = Add<opC_PrefabHandler>(new GameObject("Prefabs"), h => h.Prefabs = new[] { Entry("Tree", a), Entry("Bush", d) });
		Add<opC_PrefabHandlerOverwriteOrAdd>(new GameObject("Level"), o => o.Prefabs = new[] { Entry("Rock", c, d), Entry("Tree", b) });
	}

	GameObject At(System.Action<opC_PrefabInstantiate> set)
	{
		GameObject at = new GameObject("At");
		at.transform.position = new Vector3(5, 0, 0);
		Add(at, set);
		return at;
	}

	[Fact]
	public void OverrideReplacesByNameAndInstantiateParentsTheNamedPrefab()
	{
		Assert.Equal(new[] { "Tree", "Bush", "Rock" }, System.Array.ConvertAll(handler.Prefabs, p => p.TheName));
		Assert.Same(b, handler.Prefabs[0].GameObjects[0]);
		b.transform.position = new Vector3(1, 0, 0);
		GameObject world = At(p => { p.ThePrefabName = "Tree"; p.InitOnStart = true; });
		GameObject local = At(p => { p.ThePrefabName = "Tree"; p.InitOnStart = true; p.WorldPositionStays = false; });
		Host.Frame();
		Transform tree = world.transform.GetChild(0);
		Assert.Equal("B(Clone)", tree.name);
		// With WorldPositionStays the child keeps b's own position of 1 despite its parent at 5.
		// Without it, 1 + 5 = 6.
		Assert.Equal(new Vector3(1, 0, 0), tree.position);
		Assert.Equal(new Vector3(6, 0, 0), local.transform.GetChild(0).position);
		// The component removes itself after instantiating.
		Assert.Null(world.GetComponent<opC_PrefabInstantiate>());
		NoErrors();
	}

	[Fact]
	public void TriggeredDelayInstantiatesOneAtRandomUnparentedOnce()
	{
		GameObject at = null;
		// Twenty spawners make it all but certain that the random pick lands on both C and D.
		for (int i = 0; i < 20; i++)
			at = At(p => { p.ThePrefabName = "Rock"; p.InitOnAwake = true; p.ExecuteOnInit = false; p.TriggerIds = new[] { "Go" };
				p.InstantiateOnExecute = false; p.InstantiateOneRandomly = true; p.ParentToThis = false; });
		Host.Frame();
		// Each spawner is renamed after it is triggered so that the loop ends.
		for (GameObject g; (g = GameObject.Find("At")) != null; g.name = "Fired") g.SendMessage("TriggerIdFromSendMessage", "Go");
		Host.Frame(16);
		// Nothing spawns during the 16 frames after the trigger. All 20 spawn on the 17th.
		Assert.Equal(0, Count("C(Clone)") + Count("D(Clone)"));
		Host.Frame();
		int c = Count("C(Clone)"), d = Count("D(Clone)");
		Assert.Equal(20, c + d);
		Assert.True(c > 0 && d > 0);
		Assert.Equal(0, at.transform.childCount);
		Host.Frame(20);
		// Count renamed the earlier clones, so a zero here shows that no spawner fired twice.
		Assert.Equal(0, Count("C(Clone)") + Count("D(Clone)"));
		NoErrors();
	}

	[Fact]
	public void TriggerWithDefaultInitFlagsLooksUpAndInstantiates()
	{
		GameObject at = At(p => { p.ThePrefabName = "Tree"; p.TriggerIds = new[] { "Go" }; });
		Host.Frame();
		at.SendMessage("TriggerIdFromSendMessage", "Go");
		// The trigger instantiates at once, with no frame run in between.
		Assert.Equal("B(Clone)", at.transform.GetChild(0).name);
		NoErrors();
	}
}
