/*
 * With progress saved at 250, the HUD should read level 2 and the clockwise meter should sit at
 * half scale on x. After progress is set to 337 and a frame runs, they should read level 3 and
 * 0.63, with y left at 1.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J03_LevelDisplay : EngineTest
{
	[Fact]
	public void HudShowsLevelAndMeterShrinksOverTheLevel()
	{
		PlayerPrefs.SetString("ppFS_Progress", "250");
		ppFS_Handler h = Add<ppFS_Handler>(new GameObject("Handler"), x => { x.InstantiateAtLevel = new CLASS_ppFS_H_InstantiateAtLvl[0]; x.InstantiateAtEachLevelUp = Host.Prefab("Up"); });
		GameObject hud = new GameObject("Hud", typeof(Text));
		Add<ppFS_LevelHUD>(hud);
		GameObject meter = new GameObject("Meter", typeof(RectTransform));
		Add<ppFS_ProgressMeter>(new GameObject("Meters"), m => { m.ClockWiseMeter = meter; m.ReverseClockWiseMeter = new GameObject("Reverse", typeof(RectTransform)); });
		Assert.Equal("LVL : 2", hud.GetComponent<Text>().text);
		Assert.Equal(0.5f, meter.transform.localScale.x, 4);
		// Progress is set directly, and the change shows only after the next frame.
		h.Progress = 337;
		Host.Frame();
		Assert.Equal("LVL : 3", hud.GetComponent<Text>().text);
		Assert.Equal(0.63f, meter.transform.localScale.x, 4);
		Assert.Equal(1f, meter.transform.localScale.y);
		NoErrors();
	}
}
