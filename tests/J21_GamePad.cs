/*
 * Builds an on-screen left/right/jump bar from named UI prefabs and drives it with simulated
 * touches. It checks the button fields on the gamepad handler and the global raw input values
 * those produce. A second test sets the handler's button fields directly to check how opposing
 * buttons combine.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J21_GamePad : EngineTest
{
	// Hung from the bottom centre, or filling its parent if `fill`.
	static GameObject Ui(string name, float height, bool fill = false)
	{
		RectTransform r = Style(name, height).GetComponent<RectTransform>();
		r.anchorMin = fill ? Vector2.zero : new Vector2(0.5f, 0);
		r.anchorMax = fill ? Vector2.one : new Vector2(0.5f, 0);
		r.pivot = new Vector2(0.5f, 0);
		return r.gameObject;
	}

	/// <summary>
	/// The button fills its parent and pairs a press detector with a component that forwards the
	/// press to gamepad button b.
	/// </summary>
	static GameObject Button(string name, ENUM_GamePadButtons b)
	{
		GameObject p = Ui(name, 0, true);
		p.AddComponent<opC_U_ButtonPressed>();
		p.AddComponent<kG_OSC_UiButtonPressedTo_opC_GPI_Global>().SetGamePadButton = b;
		return p;
	}

	// Held for two frames: the handler publishes what the buttons set.
	static void Hold(float x, float y)
	{
		Host.Touches(Finger(1, x, y, TouchPhase.Began));
		Host.Frame();
		Host.Touches(Finger(1, x, y, TouchPhase.Stationary));
		Host.Frame();
	}

	[Fact]
	public void BarBuiltAndHeldButtonDrivesGamePad()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		opC_GPI_Handler pad = new GameObject("GamePad").AddComponent<opC_GPI_Handler>(); // default settings
		// kG_OSC_LeftRightJump builds the bar from these prefabs by name. The 100-high Image sets
		// the bar's height.
		Prefabs(new[] { Ui("GamePadContainerBottom", 0), Ui("TopBottomRow", 0), Ui("TopBottomColumn", 0), Ui("Image", 100),
			Button("ButtonLeft", ENUM_GamePadButtons.ButtonLeft), Button("ButtonRight", ENUM_GamePadButtons.ButtonRight), Button("ButtonJump", ENUM_GamePadButtons.ButtonA) });
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)), bar = new GameObject("Bar", typeof(RectTransform));
		RectTransform r = bar.GetComponent<RectTransform>();
		r.anchorMin = Vector2.zero;
		r.anchorMax = Vector2.one;
		r.sizeDelta = Vector2.zero;
		bar.transform.SetParent(canvas.transform, false);
		bar.AddComponent<kG_OSC_LeftRightJump>();
		Host.Frame();
		RectTransform box = bar.transform.GetChild(0).GetComponent<RectTransform>();
		Assert.Equal("GamePadContainerBottom(Clone)0", box.name);
		// The container spans the 640-pixel screen width at the image's height of 100.
		Assert.Equal(new Vector2(640, 100), box.sizeDelta);
		var buttons = bar.GetComponentsInChildren<kG_OSC_UiButtonPressedTo_opC_GPI_Global>();
		Assert.Equal(3, buttons.Length);
		// The buttons come back in build order: left, right, then jump.
		Assert.Equal("ButtonJump(Clone)", buttons[2].name);

		// x = 100, 320 and 540 land on the left, right and jump buttons in turn.
		Hold(100, 50);
		Assert.Equal(1f, pad.ButtonLeft);
		// Left alone gives −1 on the horizontal axis. Right alone gives +1.
		Assert.Equal(-1f, opC_GPI_Global.RawInputHorizontal);
		Hold(320, 50);
		Assert.Equal(0f, pad.ButtonLeft);
		Assert.Equal(1f, opC_GPI_Global.RawInputHorizontal);
		Hold(540, 50);
		Assert.Equal(0f, opC_GPI_Global.RawInputHorizontal);
		Assert.Equal(1f, opC_GPI_Global.RawInputButtonOne);
		// Lifting the finger clears the jump button after two frames.
		Host.Touches(Finger(1, 540, 50, TouchPhase.Ended));
		Host.Frame(2);
		Assert.Equal(0f, opC_GPI_Global.RawInputButtonOne);
		// y = 300 is above the 100-high bar, so no button is hit.
		Hold(320, 300);
		Assert.Equal(0f, opC_GPI_Global.RawInputHorizontal);
		NoErrors();
	}

	[Fact]
	public void HandlerPublishesEachAxisAndButton()
	{
		// Starting on Start rather than Awake lets the button values set below be in place before
		// the handler's first run.
		opC_GPI_Handler pad = Add<opC_GPI_Handler>(new GameObject("GamePad"), h => { h.InitOnAwake = false; h.InitOnStart = true; });
		pad.ButtonLeft = pad.ButtonRight = pad.ButtonDown = pad.ButtonB = 1;
		Host.Frame();
		// Left and right together cancel to 0, Down gives −1 vertical, and B shows up as button
		// two.
		Assert.Equal(0f, opC_GPI_Global.RawInputHorizontal);
		Assert.Equal(-1f, opC_GPI_Global.RawInputVertical);
		Assert.Equal(0f, opC_GPI_Global.RawInputButtonOne);
		Assert.Equal(1f, opC_GPI_Global.RawInputButtonTwo);
		pad.ButtonUp = 1;
		pad.ButtonDown = 0;
		Host.Frame();
		// With Up held and Down released, vertical flips to +1.
		Assert.Equal(1f, opC_GPI_Global.RawInputVertical);
	}
}
