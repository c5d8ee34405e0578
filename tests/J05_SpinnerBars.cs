/*
 * Builds the top and bottom control bars on a 1536 × 2048 screen through UiHandler, with every
 * style a 50-wide prefab. It then walks the built hierarchy by child index, checking names and
 * sizes. Clone names carry a running index in creation order.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J05_SpinnerBars : EngineTest
{
	/// <summary>
	/// Returns child i after asserting its name, cast to RectTransform.
	/// </summary>
	static RectTransform Child(Transform t, int i, string name)
	{
		Transform c = t.GetChild(i);
		Assert.Equal(name, c.gameObject.name);
		return (RectTransform)c;
	}

	[Fact]
	public void BarsAreBuiltThroughUiHandlerAtMost480PointsWide()
	{
		Host.ScreenSize(1536, 2048);
		new GameObject("Resolution", typeof(ResolutionHandler));
		string[] n = { "One", "Two", "Three", "Four" };
		Prefabs(new[] { "InvisibleContainerTop", "Row", "Column", "LevelHUD", "ProgressMeter", "InvisibleContainerBottom", "TopBottomRow", "TopBottomColumn" }
			.Concat(n.Select(s => "BottomImageButton" + s)).Concat(n.Select(s => "BottomImageButtonImage" + s)).Select(s => Style(s, s.Contains("Image") ? 80 : 30, s == "LevelHUD", 50)));
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		Add<UiHandler>(new GameObject("Ui"), u => u.theCanvas = canvas);
		GameObject top = new GameObject("Top", typeof(RectTransform)), bottom = new GameObject("Bottom", typeof(RectTransform));
		top.transform.SetParent(canvas.transform);
		bottom.transform.SetParent(canvas.transform);
		top.AddComponent<ppFS_UiControlsTop>();
		bottom.AddComponent<ppFS_UiControlsBottom>();
		Host.Frame();
		NoErrors();

		RectTransform box = Child(top.transform, 0, "InvisibleContainerTop(Clone)0");
		Assert.Equal(960f, box.rect.width);
		RectTransform col = Child(Child(box, 0, "Row(Clone)1"), 0, "Column(Clone)2");
		Assert.Equal("LVL:25", Child(col, 0, "LevelHUD(Clone)3").GetComponent<Text>().text);
		Assert.Equal(new Vector2(0, -30), Child(col, 1, "ProgressMeter(Clone)4").anchoredPosition);
		// The box is 60 high: the HUD row and the meter below it at -30, each 30 high.
		Assert.Equal(60f, box.rect.height);

		box = Child(bottom.transform, 0, "InvisibleContainerBottom(Clone)5");
		Assert.Equal(new Vector2(960, 80), box.rect.size);
		RectTransform row = Child(box, 0, "TopBottomRow(Clone)6");
		for (int i = 0; i < 4; i++)
		{
			// Column indices step by 2 because each column's button is created right after it.
			col = Child(row, i, "TopBottomColumn(Clone)" + (7 + 2 * i));
			// The four columns split the 960-wide row into 240-wide slots, each hanging 80 down
			// from the row's top.
			Assert.Equal(new Rect(240 * i, -80, 240, 80), new Rect(col.anchoredPosition + col.rect.position, col.rect.size));
			// The innermost image clone carries no index suffix.
			Child(Child(col, 0, "BottomImageButton" + n[i] + "(Clone)" + (8 + 2 * i)), 0, "BottomImageButtonImage" + n[i] + "(Clone)");
		}
	}
}
