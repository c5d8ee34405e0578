/*
 * Gate saves a progress string, adds a handler and a level switch with limit 5, and runs one
 * frame. It then expects the switch object to be gone and no errors logged.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J04_LevelGate : EngineTest
{
	static void Gate(string progress, int limit)
	{
		PlayerPrefs.SetString("ppFS_Progress", progress);
		Add<ppFS_Handler>(new GameObject("Handler"), h => { h.InstantiateAtLevel = new CLASS_ppFS_H_InstantiateAtLvl[0]; h.InstantiateAtEachLevelUp = Host.Prefab("LevelUp"); });
		Add<ppFS_LvlInstantiateSwitch>(new GameObject("Switch"), s => { s.LvlLimit = limit;
			s.InstantiateIfBelow = new[] { Host.Prefab("Below") }; s.InstantiateIfEqualAndOver = new[] { Host.Prefab("Over") }; });
		Host.Frame();
		Assert.Null(GameObject.Find("Switch"));
		NoErrors();
	}

	[Fact]
	public void SavedLevelBelowLimitInstantiatesBelowAndSwitchGoes()
	{
		// Saved progress 499 is expected to give a level below 5, so only the Below prefab
		// appears.
		Gate("499", 5);
		Assert.NotNull(GameObject.Find("Below(Clone)"));
		Assert.Null(GameObject.Find("Over(Clone)"));
	}

	[Fact]
	public void SavedLevelEqualToLimitInstantiatesOver()
	{
		// At 500 the level is expected to equal the limit, which counts as "equal and over".
		Gate("500", 5);
		Assert.NotNull(GameObject.Find("Over(Clone)"));
		Assert.Null(GameObject.Find("Below(Clone)"));
	}
}
