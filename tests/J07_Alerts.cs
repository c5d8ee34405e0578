/*
 * Covers the alert builders of UiAlert and ppFS_UiAlert, checking child order, positions, sizes,
 * the default Ok label and a tap on the button. It also covers the demo, success and cross-promote
 * popups, whose widths, texts and smiley counts are checked before their button is clicked
 * directly. Scene resets the host and registers the styles before each build.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J07_Alerts : EngineTest
{
	GameObject next;

	void Scene()
	{
		Host.Reset();
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		var styles = new[] { ("Popup", 0), ("Page", 0), ("Row", 0), ("Column", 0), ("InlineContainer", 0), ("Header", 60), ("Paragraph", 40), ("Button", 80), ("Image", 30), ("SmileyRed", 0) };
		Prefabs(styles.Select(s => Style(s.Item1, s.Item2, s.Item2 >= 40))); // texts and buttons
		next = Host.Prefab("Next");
	}

	static string Texts(GameObject root) { return string.Join("|", root.GetComponentsInChildren<Text>().Select(t => t.text)); }

	/// <summary>
	/// Checks that an element sits at x 0 and the given y, with the given size.
	/// </summary>
	static void At(Transform t, float y, float w, float h)
	{
		RectTransform r = (RectTransform)t;
		Assert.Equal(new Vector2(0, y), r.anchoredPosition);
		Assert.Equal(new Vector2(w, h), r.sizeDelta);
	}

	/// <summary>
	/// add picks the builder method from the new component, and it is called with head, message,
	/// button label and the Next prefab.
	/// </summary>
	GameObject Alert<T>(Func<T, Action<string, string, string, GameObject>> add, string head, string msg, string button) where T : Component
	{
		Scene();
		GameObject root = new GameObject("Alert");
		add(Add<T>(root))(head, msg, button, next);
		return root;
	}

	[Fact]
	public void AlertHasHeaderTextButtonInOrderAndTapOnButtonClosesIt()
	{
		for (int i = 0; i < 2; i++)
		{
			GameObject root = i == 0 ? Alert<UiAlert>(a => a.AddPopup, "Oops", "Try again.", "Retry") : Alert<ppFS_UiAlert>(a => a.AddPopup, "Oops", "Try again.", "Retry");
			// UiAlert is expected to be 640 wide and ppFS_UiAlert 600.
			float w = 640 - 40 * i;
			Transform popup = root.transform.GetChild(0), col = popup.GetChild(0).GetChild(0);
			Assert.Equal("Header(Clone)3 Paragraph(Clone)4 InlineContainer(Clone)5", string.Join(" ", Enumerable.Range(0, col.childCount).Select(i => col.GetChild(i).name)));
			Assert.Equal("Oops|Try again.|Retry", Texts(root));
			// The height of 180 is the header's 60, the paragraph's 40 and the button's 80
			// stacked.
			Assert.Equal(new Vector2(w, 180), ((RectTransform)popup).sizeDelta);
			At(col.GetChild(0), 0, w, 60);
			At(col.GetChild(1), -60, w, 40);
			At(col.GetChild(2), -100, w, 80);
			At(col.GetChild(2).GetChild(0), 0, w, 80);
			// The popup is centred: its top at 568 + 90; the button spans 100..180 below it.
			Host.Touches(Finger(1, 320, 658 - 140, TouchPhase.Ended));
			Host.Frame();
			Assert.NotNull(GameObject.Find("Next(Clone)"));
			Assert.True(root == null);
			NoErrors();
		}
	}

	[Fact]
	public void EmptyHeaderAndMessageAreLeftOutAndButtonSaysOk()
	{
		for (int i = 0; i < 2; i++)
		{
			// UiAlert gets an empty button label and ppFS_UiAlert gets null, and both should fall
			// back to "Ok".
			GameObject root = i == 0 ? Alert<UiAlert>(a => a.AddPopup, "", "", "") : Alert<ppFS_UiAlert>(a => a.AddPopup, "", "", null);
			Assert.Equal("Ok", Texts(root));
			// Only the button's container remains in the column.
			Assert.Equal(1, root.transform.GetChild(0).GetChild(0).GetChild(0).childCount);
		}
	}

	GameObject Show<T>(Action<T> set) where T : Component
	{
		Scene();
		GameObject root = new GameObject("Popup");
		Add(root, set);
		Host.Frame();
		return root;
	}

	/// <summary>
	/// Check compares texts, outer width and the number of SmileyRed copies, then clicks the first
	/// button directly rather than by touch.
	/// </summary>
	void Check(GameObject root, float w, string texts, int images = 0)
	{
		Assert.Equal(texts, Texts(root));
		Assert.Equal(w, ((RectTransform)root.transform.GetChild(0)).sizeDelta.x);
		Assert.Equal(images, root.GetComponentsInChildren<Transform>().Count(t => t.name == "SmileyRed(Clone)"));
		root.GetComponentInChildren<UiButtonInstantiateOnClick>().ButtonClick();
		Host.Frame();
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		Assert.True(root == null);
		NoErrors();
	}

	[Fact]
	public void DemoSuccessAndCrossPromotePopupsShowTheirTextsAndButtons()
	{
		const string hello = "Hello newcomer, I'm happy to See you!";
		// ADemoPopup is expected to be 1200 wide with four smileys, and AnotherDemoPopup 800 wide
		// with one.
		Check(Show<ADemoPopup>(p => p.AcceptGameObject = next), 1200, "Main Header|" + hello + "|Column 2|" + hello + "|Another Paragraph|Accept|Cancel", 4);
		Check(Show<AnotherDemoPopup>(p => p.AcceptGameObject = next), 800, "Main Header|" + hello + "|Accept", 1);
		Check(Show<UnlockAllSuccessAlert>(p => p.ButtonGameObject = next), 640, "Purchase Successful!|You unlocked all content forever!|Great!");
		Check(Show<ppFS_Payment_UnlockAllSuccessAlert>(p => p.ButtonGameObject = next), 600, "THE MOST POWERFUL SECRET IS UNLOCKED!|Use This Fidget Spinner To Level Up Extremely Fast!|Sweet!");
		Check(Show<CrossPromotePopup>(p => p.VisitGameObject = next), 640, "Visit Store|No thanks");
	}
}
