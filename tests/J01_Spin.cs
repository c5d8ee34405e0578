/*
 * Each test builds a spinner scene with resolution, orthographic camera, touch handler, progress
 * handler and spinner, runs one frame, and then feeds scripted touches frame by frame. The first
 * test checks the spin, speed and blur choice while dragged, then the glide after release. The
 * second checks that a touch starting outside TapRect moves nothing.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J01_Spin : EngineTest
{
	FidgetSpinner spinner;

	void Build()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		GameObject cam = new GameObject("Camera");
		// An orthographic camera of size 5 at z = -10 looks at the spinner at the origin.
		Add<Camera>(cam, c => { c.orthographic = true; c.orthographicSize = 5; });
		cam.transform.position = new Vector3(0, 0, -10);
		new GameObject("Touch", typeof(opC_To2_Handler));
		Add<ppFS_Handler>(new GameObject("Handler"), h => { h.InstantiateAtLevel = new CLASS_ppFS_H_InstantiateAtLvl[0]; h.InstantiateAtEachLevelUp = Host.Prefab("LevelUp"); });
		GameObject slow = new GameObject("Slow"), fast = new GameObject("Fast");
		// The two blur levels start at speeds 0 and 200, so a drag at 1500 per second is expected
		// to pick index 1.
		spinner = Add<FidgetSpinner>(new GameObject("Spinner"), s => s.MotionBlurLevels = new[] {
			new CLASS_FS_ShowGameObjectAtRotationSpeed { Speed = 0, GameObject = slow },
			new CLASS_FS_ShowGameObjectAtRotationSpeed { Speed = 200, GameObject = fast } });
		Host.Frame();
	}

	// A finger going round the centre (screen 320, 568) 30° per step.
	void Drag(int steps, float startDeg = 0)
	{
		// There are steps + 1 frames: one Began touch, then a Moved touch for each step.
		for (int i = 0; i <= steps; i++)
		{
			float a = (startDeg + i * 30) * Mathf.Deg2Rad;
			Host.Touches(Finger(1, 320 + 200 * Mathf.Cos(a), 568 + 200 * Mathf.Sin(a), i == 0 ? TouchPhase.Began : TouchPhase.Moved));
			Host.Frame();
		}
	}

	[Fact]
	public void FingerTurnsSpinnerThenItGlidesAndSlows()
	{
		Build();
		// The finger runs from 15° to 195°, so the spinner should have turned 180° in total.
		Drag(6, 15); // the last step crosses the angle's seam at 180°
		Assert.Equal(180f, Mathf.Repeat(spinner.transform.localEulerAngles.z, 360), 1);
		// One 30° step per 0.02 s frame gives 1500.
		Assert.Equal(30f / 0.02f, spinner.DragVelocity, 1);
		Assert.Equal(1, spinner.LastMotionBlurIndex);
		// The finger lifts at (320, 768), 200 pixels straight above the centre.
		Host.Touches(Finger(1, 320, 768, TouchPhase.Ended));
		Host.Frame();
		float v = spinner.DragVelocity, z = spinner.transform.localEulerAngles.z;
		Host.Frame(50);
		// 50 frames of 0.02 s make one second, after which the speed should be about 0.8 of its
		// value at release.
		Assert.Equal(v * Mathf.Pow(0.8f, 1f), spinner.DragVelocity, 0);
		Assert.True(spinner.transform.localEulerAngles.z > z + 1000);
		NoErrors();
	}

	[Fact]
	public void TouchOutsideTapRectStartsNothing()
	{
		Build();
		spinner.TapRect = new Rect(0, 200, 640, 700);
		// y = 1036 lies above the rect's top edge at 200 + 700 = 900.
		Host.Touches(Finger(1, 320, 1136 - 100, TouchPhase.Began));
		Host.Frame();
		Host.Touches(Finger(1, 100, 568, TouchPhase.Moved));
		Host.Frame();
		Assert.Equal(0f, spinner.DragVelocity);
		Assert.Equal(0f, spinner.transform.localEulerAngles.z);
	}
}
