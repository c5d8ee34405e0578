/*
 * Each unlock popup is built on a fresh 163 dpi scene. The test checks the outer element's style
 * name, size and texts, then clicks every instantiate button. It expects exactly the listed
 * prefabs to be copied and the popup removed.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J08_UnlockPopups : EngineTest
{
	GameObject ok, accept, restore;

	// A 163 dpi screen: one pixel per point, 640 points wide, so the 640-point and 320-point caps differ.
	void Check<T>(Action<T> set, string page, float w, float h, string texts, params string[] clicked) where T : Component
	{
		Host.Reset();
		// The dpi is set after the host reset, so this build uses it.
		Host.Dpi = 163;
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		var styles = new[] { ("Popup", 0), ("UnlockPopupPage", 0), ("Row", 0), ("Column", 0), ("InlineContainer", 0), ("Header", 60), ("Bold", 50), ("Button", 80), ("ButtonNoDelay", 80), ("GreyButtonNoDelay", 70) };
		Prefabs(styles.Select(s => Style(s.Item1, s.Item2, s.Item2 > 0)));
		ok = Host.Prefab("Ok");
		accept = Host.Prefab("Accept");
		restore = Host.Prefab("Restore");
		GameObject root = new GameObject("Unlock");
		Add(root, set);
		Host.Frame();
		RectTransform outer = (RectTransform)root.transform.GetChild(0);
		// The outer element is the first clone made, so it carries index 0.
		Assert.Equal(page + "(Clone)0", outer.name);
		Assert.Equal(new Vector2(w, h), outer.sizeDelta);
		Assert.Equal(texts, string.Join("|", root.GetComponentsInChildren<Text>().Select(t => t.text)));
		foreach (UiButtonInstantiateOnClick b in root.GetComponentsInChildren<UiButtonInstantiateOnClick>()) b.ButtonClick();
		Host.Frame();
		// The expected names keep the order Ok, Accept, Restore, and missing copies are dropped.
		Assert.Equal(clicked, new[] { "Ok", "Accept", "Restore" }.Where(n => GameObject.Find(n + "(Clone)") != null));
		Assert.True(root == null);
		NoErrors();
	}

	[Fact]
	public void UnlockPopupsBuildTheirLayoutAndAcceptAndRestoreInstantiateTheirObjects()
	{
		const string page = "Unlock to remove ads & play with all.|Yes, I want to unlock!", popup = "THE MOST POWERFUL SECRET...|Revealed At LVL 1000|Ok!|Buy It Now";
		Check<UnlockAllPopupAndroid>(p => p.AcceptGameObject = accept, "UnlockPopupPage", 640, 130, page, "Accept");
		// Each iOS version is 70 taller than its Android one, which is the GreyButtonNoDelay
		// height, matching its extra restore button.
		Check<UnlockAllPopupIos>(p => { p.AcceptGameObject = accept; p.RestoreGameObject = restore; }, "UnlockPopupPage", 640, 200, page + "|Restore My Upgrade.", "Accept", "Restore");
		Check<ppFS_Payment_UnlockAllPopupAndroid>(p => { p.ButtonGameObject = ok; p.AcceptGameObject = accept; }, "Popup", 320, 270, popup, "Ok", "Accept");
		Check<ppFS_Payment_UnlockAllPopupIos>(p => { p.ButtonGameObject = ok; p.AcceptGameObject = accept; p.RestoreGameObject = restore; }, "Popup", 320, 340, popup + "|Restore My Upgrade", "Ok", "Accept", "Restore");
	}
}
