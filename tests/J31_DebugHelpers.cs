/*
 * Adds the on-screen text, fixed-update and update counters, the screenshot movie writer and the
 * editor pause helper. This happens inside a fresh temp folder that the finally block deletes.
 */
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
		// The GUID makes root unique for each run; dir is its subfolder "s".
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
			// Adding the pause component sets the host's paused state straight away.
			Assert.True(Host.Paused);
			Host.Frame(2);
			GlobalVariables.OnScreenDebugScript.Debug("hello");
			Assert.Equal("hello", GameObject.Find("OnScreen").GetComponent<Text>().text);
			Assert.Equal("2", fixedText.text);
			Assert.Equal("2", updates.text);
			// Paths are joined without a separator, so "1/0001" becomes root/s1/0001 shot.png, and
			// dir itself stays empty, as the later check expects.
			foreach (string shot in new[] { "1/0001", "1/0002", "2/0001", "2/0002" }) Assert.True(File.Exists(dir + shot + " shot.png"));
			Assert.Equal(1f / 25, Time.deltaTime);
			Assert.Empty(Directory.GetFiles(dir));
			NoErrors();
		}
		finally { Directory.Delete(root, true); }
	}
}
