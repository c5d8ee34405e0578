/*
 * Each level popup component is shown on a fresh scene with the UI styles. The test checks the
 * popup's texts in order, taps the centre of its last instantiate button, and expects the Next
 * prefab to be copied and the popup destroyed. The second test checks that only a touch ending
 * inside the button counts.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J06_LevelPopups : EngineTest
{
	GameObject next;

	/// <summary>
	/// Show resets the host first, because one test shows several popups in turn.
	/// </summary>
	GameObject Show<T>(Action<T> set) where T : Component
	{
		Host.Reset();
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		// Containers have height 0, while styles with a height get a Text.
		var styles = new[] { ("Popup", 0), ("Row", 0), ("Column", 0), ("Header", 60), ("Paragraph", 40), ("Button", 80), ("GreyButton", 70) };
		Prefabs(styles.Select(s => Style(s.Item1, s.Item2, s.Item2 > 0)));
		next = Host.Prefab("Next");
		GameObject root = new GameObject("Popup");
		Add(root, set);
		return root;
	}

	// The top-left corner on screen: the outer element is centred (its prefab's anchors), the rest hang from their parent's top-left.
	static Vector2 TopLeft(RectTransform r)
	{
		RectTransform p = r.parent as RectTransform;
		return p != null ? TopLeft(p) + r.anchoredPosition : new Vector2(320 - r.sizeDelta.x / 2, 568 + r.sizeDelta.y / 2);
	}

	static Vector2 Centre(Component c)
	{
		RectTransform r = (RectTransform)c.transform;
		// Screen y grows upwards, so the centre lies half the height below the top-left corner.
		return TopLeft(r) + new Vector2(r.sizeDelta.x / 2, -r.sizeDelta.y / 2);
	}

	static void Tap(Vector2 at, TouchPhase phase = TouchPhase.Ended)
	{
		Host.Touches(Finger(1, at.x, at.y, phase));
		Host.Frame();
	}

	static void TapLastButton(GameObject root, string texts)
	{
		Assert.Equal(texts, string.Join("|", root.GetComponentsInChildren<Text>().Select(t => t.text)));
		Tap(Centre(root.GetComponentsInChildren<UiButtonInstantiateOnClick>().Last()));
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		// A destroyed object compares equal to null.
		Assert.True(root == null);
		NoErrors();
	}

	[Fact]
	public void PopupsShowTheirTextsAndATapOnTheButtonInstantiatesAndCloses()
	{
		TapLastButton(Show<FS_1_Two_UnlockedPopup>(p => p.ButtonGameObject = next), "COOL!|YOU REACED LVL 50!|A SECRET IS UNLOCKED!|Use This Fidget Spinner To Level Up Fast!|Sweet!");
		TapLastButton(Show<FS_1_Three_UnlockedPopup>(p => p.ButtonGameObject = next), "WOW!|YOU REACED LVL 250!|A POWERFUL SECRET IS UNLOCKED!|Use This Fidget Spinner To Level Up REALLY Fast!|Sweet!");
		TapLastButton(Show<FS_1_Four_UnlockedPopup>(p => p.ButtonGameObject = next), "OMG!!!|YOU REACED LVL 1000!|THE MOST POWERFUL SECRET IS UNLOCKED!!!|Use This Fidget Spinner To Level Up EXTREMELY Fast!|Sweet!");
		TapLastButton(Show<Load_FS_1_Two_LvlNotReachedPopup>(p => p.ButtonGameObject = next), "A SECRET...|Revealed At LVL 50|Ok!");
		TapLastButton(Show<Load_FS_1_Three_LvlNotReachedPopup>(p => p.ButtonGameObject = next), "A POWERFUL SECRET...|Revealed At LVL 250|Ok!");
		// This popup's last button is the purchase one, so the tap goes to PurchaseGameObject.
		TapLastButton(Show<Load_FS_1_Four_LvlNotReachedPopup>(p => p.PurchaseGameObject = next), "THE MOST POWERFUL SECRET...|Revealed At LVL 1000|Ok!|Buy It Now");
	}

	[Fact]
	public void OnlyATouchEndingOnTheButtonClicksIt()
	{
		GameObject root = Show<FS_1_Two_UnlockedPopup>(p => p.ButtonGameObject = next);
		Vector2 at = Centre(root.GetComponentInChildren<UiButtonInstantiateOnClick>());
		// A touch that only begins on the button must not click it.
		Tap(at, TouchPhase.Began);
		// The button is 80 high, so ending 41 above its centre falls just outside it.
		Tap(at + new Vector2(0, 41));
		Tap(new Vector2(320, 100));
		Assert.Null(GameObject.Find("Next(Clone)"));
		Assert.False(root == null);
		Tap(at);
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		Assert.True(root == null);
	}
}
