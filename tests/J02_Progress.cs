/*
 * Tests the progress handler. Spinning adds progress, raises the level, instantiates that level's
 * prefabs and saves the value, and escape quits. Saved progress loads under a comma-decimal
 * culture without level-up prefabs, and the clear flag wipes it. Lvl and Handler build a
 * three-level setup with LevelUpDistance 1, each level with its own Init and Up prefabs.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J02_Progress : EngineTest
{
	static CLASS_ppFS_H_InstantiateAtLvl Lvl(int lvl) => new CLASS_ppFS_H_InstantiateAtLvl {
		TheLvl = lvl, InstantiateAtInit = new[] { Host.Prefab("Init" + lvl) }, InstantiateAtLevelUp = new[] { Host.Prefab("Up" + lvl) } };

	static ppFS_Handler Handler(bool onAwake = true, bool clear = false) => Add<ppFS_Handler>(new GameObject("Handler"), h => {
		h.LevelUpDistance = 1; h.InitOnAwake = onAwake; h.ClearPlayerPrefsAtInit = clear;
		h.InstantiateAtLevel = new[] { Lvl(1), Lvl(2), Lvl(3) }; h.InstantiateAtEachLevelUp = Host.Prefab("LevelUp"); });

	/// <summary>
	/// Instantiated copies are named with a "(Clone)" suffix.
	/// </summary>
	static bool Has(string name) => GameObject.Find(name + "(Clone)") != null;

	[Fact]
	public void SpinningAddsProgressLevelsUpAndSaves()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		Add<Camera>(new GameObject("Camera"), c => { c.orthographic = true; c.orthographicSize = 5; }).transform.position = new Vector3(0, 0, -10);
		new GameObject("Touch", typeof(opC_To2_Handler));
		ppFS_Handler h = Handler();
		Add<FidgetSpinner>(new GameObject("Spinner"), s => { s.MotionBlurLevels = new CLASS_FS_ShowGameObjectAtRotationSpeed[0]; s.ProgressSpeed = 10; });
		Host.Frame();
		// The LevelUp copy made on the first frame is destroyed, so the later check needs a new
		// one made by the spin.
		Object.Destroy(GameObject.Find("LevelUp(Clone)"));
		// Six frames: a Began touch, then five Moved touches of 30°, which turns the spinner 150°.
		for (int i = 0; i <= 5; i++)
		{
			float a = i * 30 * Mathf.Deg2Rad;
			Host.Touches(Finger(1, 320 + 200 * Mathf.Cos(a), 568 + 200 * Mathf.Sin(a), i == 0 ? TouchPhase.Began : TouchPhase.Moved));
			Host.Frame();
		}
		// 150 degrees × 0.001 × ProgressSpeed 10
		Assert.Equal(1.5f, h.Progress, 2);
		Assert.Equal(1, h.TheLvl);
		Assert.True(Has("LevelUp") && Has("Up1"));
		Assert.False(Has("Up2") || Has("Init1"));
		// The saved string must parse back to the same progress value.
		Assert.Equal(h.Progress, float.Parse(PlayerPrefs.GetString("ppFS_Progress")));
		Host.HoldKey("escape", true);
		Host.Frame();
		Assert.True(Host.Quit);
		NoErrors();
	}

	[Fact]
	public void SavedProgressLoadsWithoutLevelUpAndClearStartsAfresh()
	{
		PlayerPrefs.SetString("ppFS_Progress", "2.5");
		// Loaded after the device language has switched to a comma-decimal one.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// Under de-DE the decimal separator is a comma, so "2.5" is read correctly only if parsing
		// does not use the current culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		ppFS_Handler h;
		try
		{
			// With InitOnAwake off, the init runs through the ppFS_InitHandler object, which is
			// expected to remove itself afterwards.
			h = Handler(false);
			new GameObject("Init", typeof(ppFS_InitHandler));
			Host.Frame();
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.Equal(2.5f, h.Progress);
		Assert.Equal(2, h.TheLvl);
		Assert.True(Has("Init1") && Has("Init2"));
		Assert.False(Has("Init3") || Has("LevelUp") || Has("Up2"));
		Assert.Null(GameObject.Find("Init"));

		// A second handler with the clear flag is expected to start again from 0 and delete the
		// saved key.
		h = Handler(true, true);
		Assert.Equal(0f, h.Progress);
		Assert.False(PlayerPrefs.HasKey("ppFS_Progress"));
		Assert.True(Has("LevelUp"));
		NoErrors();
	}
}
