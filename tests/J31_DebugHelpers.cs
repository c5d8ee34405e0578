using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J31_DebugHelpers : EngineTest
{
	[Fact]
	public void HelpersShowCountsWriteShotsIntoNewFolderAndPause()
	{
		string root = Path.Combine(Path.GetTempPath(), "shots-" + Guid.NewGuid().ToString("N")), dir = Path.Combine(root, "s");
		Directory.CreateDirectory(dir);
		try
		{
			Add<OnScreenDebug>(new GameObject("OnScreen", typeof(Text)));
			Text fixedText = new GameObject("Fixed", typeof(Text)).GetComponent<Text>();
			Add<FixedUpdatesDebug>(fixedText.gameObject);
			Text updates = new GameObject("Updates", typeof(Text)).GetComponent<Text>();
			Add<UpdatesDebug>(updates.gameObject, c => c.folder = dir);
			Add<ScreenShotMovie>(new GameObject("Movie"), c => c.folder = dir);
			Assert.False(Host.Paused);
			Add<opC_H_DebugPauseEditor>(new GameObject("Pause"));
			Assert.True(Host.Paused);
			Host.Frame(2);
			GlobalVariables.OnScreenDebugScript.Debug("hello");
			Assert.Equal("hello", GameObject.Find("OnScreen").GetComponent<Text>().text);
			Assert.Equal("2", fixedText.text);
			Assert.Equal("2", updates.text);
			Assert.True(File.Exists(dir + "1/0001 shot.png") && File.Exists(dir + "1/0002 shot.png"));
			Assert.Contains(dir + "2/0002 shot.png", Host.Logs);
			Assert.Empty(Directory.GetFiles(dir));
			NoErrors();
		}
		finally { Directory.Delete(root, true); }
	}
}
