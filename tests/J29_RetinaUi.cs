/*
 * Tests the retina UI components at 3 pixels per point. Position, font size and spacings scale by
 * 3. Local scale and size scale by half that, 1.5. Also tested: anchoring on Start, a nine-slice
 * panel, and sinus scale pulses that restart only on their own trigger id.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J29_RetinaUi : EngineTest
{
	[Fact]
	public void UiScalesByPixelsPerPointAndPulses()
	{
		Host.Dpi = 489; // 3 pixels per point
		new GameObject("Resolution", typeof(ResolutionHandler));
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		Add<UiHandler>(new GameObject("Ui"), u => u.theCanvas = canvas);

		GameObject e = new GameObject("E", typeof(RectTransform), typeof(Text));
		RectTransform rt = (RectTransform)e.transform;
		rt.anchoredPosition = new Vector2(10, 20);
		rt.sizeDelta = new Vector2(100, 40);
		e.GetComponent<Text>().fontSize = 15;
		UiSpacings sp = Add<UiSpacings>(e, s => { s.TheMargins = new TLBR { Top = 1, Bottom = 3 }; s.ThePaddings = new TLBR { Left = 2 }; });
		Add<UiRetinaAnchoredPosition>(e);
		Add<UiRetinaLocalScale>(e);
		Add<UiRetinaSizeDelta>(e);
		Add<UiRetinaSpacingsAndText>(e);
		Add<UiSetAnchorOnStart>(e, a => { a.TheAnchoMin = a.TheAnchoMax = new Vector2(0.5f, 1); a.StartPositionMultiplier = new Vector2(2, 1); });
		// Each retina component applies as soon as it is added: 10 × 3 and 20 × 3.
		Assert.Equal(new Vector2(30, 60), rt.anchoredPosition);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1), rt.localScale);
		// 100 × 1.5 and 40 × 1.5.
		Assert.Equal(new Vector2(150, 60), rt.sizeDelta);
		Assert.Equal(45, e.GetComponent<Text>().fontSize);
		// Each spacing is tripled: 1 → 3, 3 → 9, 2 → 6.
		Assert.Equal(new[] { 3f, 9f, 6f }, new[] { sp.TheMargins.Top, sp.TheMargins.Bottom, sp.ThePaddings.Left });

		GameObject panel = new GameObject("Panel", typeof(RectTransform)), child = new GameObject("Child", typeof(RectTransform));
		panel.transform.SetParent(canvas.transform);
		((RectTransform)panel.transform).sizeDelta = new Vector2(300, 120);
		child.transform.SetParent(panel.transform);
		Add<SinusLocalScale>(panel, s => s.Speed = 0);
		Add<UiNineSlicePanelRetinaOnStart>(panel);
		GameObject pulse = new GameObject("Pulse");
		Add<opC_H_SinusLocalScale>(pulse, p => { p.AddScale = Vector3.one; p.Speed = Vector3.one * 10; });
		Host.Frame(5);

		Assert.Equal(new Vector2(0.5f, 1), rt.anchorMax);
		// StartPositionMultiplier doubles x: 30 × 2 = 60.
		Assert.Equal(new Vector2(60, 60 - 36), rt.anchoredPosition);
		Assert.Equal(new Vector2(150, 60), rt.sizeDelta);
		Assert.Equal(1.5f, panel.transform.localScale.x, 5);
		// The panel is scaled by 1.5 and its size divided by 1.5 (300 → 200, 120 → 80), so its
		// drawn size is unchanged.
		Assert.Equal(new Vector2(200, 80), ((RectTransform)panel.transform).sizeDelta);
		Assert.Equal(panel.transform, child.transform.parent);
		// The child stays under the panel with a world scale of 1.
		Assert.Equal(1f, child.transform.lossyScale.x, 5);
		// Scale is 1 plus AddScale × sin(time × Speed).
		Assert.Equal(1 + Mathf.Sin(Time.time * 10), pulse.transform.localScale.y, 5);
		NoErrors();
	}

	[Fact]
	public void AnchorMovesOnceAndPulseRestartsOnItsTriggerOnly()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		GameObject e = new GameObject("E", typeof(RectTransform), typeof(UiRetinaSpacingsAndText));
		// With TriggerAtStart false the anchor does not move over frames until
		// AnchorAtCenterMiddle is called.
		var anchor = Add<UiSetAnchorOnStart>(e, a => { a.TriggerAtStart = false; a.StartPositionMultiplier = new Vector2(2, 1); });
		((RectTransform)e.transform).anchoredPosition = new Vector2(10, 0);
		var pulse = Add<opC_H_SinusLocalScale>(new GameObject("Pulse"), p => p.TriggerIds = new[] { "go" });
		Host.Frame(2);
		Assert.Equal(10f, ((RectTransform)e.transform).anchoredPosition.x);
		anchor.AnchorAtCenterMiddle();
		// The second call does nothing: x is doubled only once, 10 → 20.
		anchor.AnchorAtCenterMiddle();
		Assert.Equal(20f, ((RectTransform)e.transform).anchoredPosition.x);

		pulse.SendMessage("TriggerIdFromSendMessage", "no");
		// An unlisted id leaves StartTime at 0. The listed "go" resets it to the current time.
		Assert.Equal(0f, pulse.StartTime);
		pulse.SendMessage("TriggerIdFromSendMessage", "go");
		Assert.Equal(Time.time, pulse.StartTime);
		NoErrors();
	}
}
