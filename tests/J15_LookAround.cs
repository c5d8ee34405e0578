/*
 * Checks TouchRotate turning a camera parent by touch. SetTouchRotateRect derives the touch area
 * from the top and bottom bar objects. Drags inside the area turn yaw and pitch, and the turn
 * eases on after the finger lifts or vanishes. Drags that start in a bar turn nothing, and pitch
 * is held between -10 and 30.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J15_LookAround : EngineTest
{
	TouchRotate rotate;
	Transform parent;

	// Top bar 100 px and bottom bar 150 px high: the area is y 150..1036 from the bottom.
	void Build()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		parent = new GameObject("CameraParent").transform;
		rotate = Add<TouchRotate>(new GameObject("TouchRotateHandler"), t => t.CameraParentGameObject = parent.gameObject);
		new GameObject("DalleTiaUiInvisibleContainerTop(Clone)0").AddComponent<RectTransform>().sizeDelta = new Vector2(640, 100);
		new GameObject("DalleTiaUiInvisibleContainerBottom(Clone)14").AddComponent<RectTransform>().sizeDelta = new Vector2(640, 150);
		new GameObject("Rect", typeof(SetTouchRotateRect));
		Host.Frame();
	}

	void Drag(float x0, float y0, float dx, float dy, int steps)
	{
		// Step 0 is Began and steps 1 to `steps` are Moved, then Ended at the last point, for
		// steps + 2 frames in all.
		for (int i = 0; i <= steps; i++)
		{
			Host.Touches(Finger(1, x0 + dx * i, y0 + dy * i, i == 0 ? TouchPhase.Began : TouchPhase.Moved));
			Host.Frame();
		}
		Host.Touches(Finger(1, x0 + dx * steps, y0 + dy * steps, TouchPhase.Ended));
		Host.Frame();
	}

	/// <summary>
	/// Folds an angle into -180..180; for example 322.5 gives (322.5 + 540) % 360 - 180 = -37.5.
	/// </summary>
	static float A(float a) { return (a % 360 + 540) % 360 - 180; }

	[Fact]
	public void DragInsideAreaTurnsCameraParentAndEasesAfterRelease()
	{
		Build();
		// The height 886 is 1136 less the 100 px and 150 px bars.
		Assert.Equal(new Rect(0, 100, 640, 886), rotate.TheTouchArea);
		Drag(300, 500, 40, 0, 1);
		// 40 px halved, over 2 pixels per point, halved: 5 degrees; then 2.5 as the finger lifts.
		Assert.Equal(-37.5f, A(parent.localEulerAngles.y), 2);
		Host.Frame(30);
		Assert.Equal(-35f, A(parent.localEulerAngles.y), 2);
		// A horizontal drag leaves pitch untouched.
		Assert.Equal(0f, A(parent.localEulerAngles.x), 2);
		// A finger that leaves the touch list with no Ended eases out the same way.
		Host.Touches(Finger(1, 300, 500, TouchPhase.Began));
		Host.Frame();
		Host.Touches(Finger(1, 340, 500, TouchPhase.Moved));
		Host.Frame(31);
		Assert.Equal(-25f, A(parent.localEulerAngles.y), 2);
		Assert.Equal(0f, A(parent.localEulerAngles.x), 2);
		NoErrors();
	}

	[Fact]
	public void TouchInBarsTurnsNothingAndPitchIsClamped()
	{
		Build();
		// The first drag starts at y 1086, within the 100 px top bar; the second starts at y 100,
		// within the 150 px bottom bar.
		Drag(300, 1136 - 50, 40, -40, 3);
		Drag(300, 100, 40, 40, 3);
		Host.Frame(10);
		Assert.Equal(-45f, A(parent.localEulerAngles.y), 2);
		// An 800 px downward drag pitches only to 30; an 800 px upward drag only to -10.
		Drag(300, 1000, 0, -200, 4);
		Host.Frame(10);
		Assert.Equal(30f, A(parent.localEulerAngles.x), 2);
		Drag(300, 200, 0, 200, 4);
		Host.Frame(10);
		Assert.Equal(-10f, A(parent.localEulerAngles.x), 2);
		NoErrors();
	}
}
