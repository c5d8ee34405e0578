using StandIn;
using UnityEngine;
using Xunit;

public class J32_DragAndGlide : EngineTest
{
	// 113.6 pixels per world unit: an orthographic size of 5 over 1136 pixels.
	const float Unit = 113.6f;

	[Fact]
	public void FingerDragsObjectKeepingGrabOffsetThenItGlidesAndSlows()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		GameObject cam = new GameObject("Camera");
		Add<Camera>(cam, c => { c.orthographic = true; c.orthographicSize = 5; });
		cam.transform.position = new Vector3(0, 0, -10);
		new GameObject("Touch", typeof(opC_To2_Handler));
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(2, 1, 0);
		JustDragAndDropWithGlide drag = Add<JustDragAndDropWithGlide>(box);
		Host.Touches(Finger(3, 320, 568, TouchPhase.Began));
		Host.Frame();
		Assert.Equal(new Vector3(2, 1, 0), box.transform.position);
		// Another finger listed first must not move it; one moved frame measures from the drag's start.
		Host.Touches(Finger(7, 10, 10, TouchPhase.Began), Finger(3, 320 + Unit / 2, 568, TouchPhase.Moved));
		Host.Frame();
		Assert.Equal(2.5f, box.transform.position.x, 3);
		Assert.Equal(1f, box.transform.position.y, 3);
		Assert.Equal(0.5f / 0.02f, drag.DragVelocity.x, 1);
		Assert.Equal(0f, drag.DragVelocity.y, 1);
		Host.Touches(Finger(3, 320 + Unit / 2, 568, TouchPhase.Ended));
		Host.Frame();
		Assert.Equal(2.5f, box.transform.position.x, 3);
		Host.Frame();
		float x = box.transform.position.x, v = drag.DragVelocity.x;
		Host.Frame(20);
		Assert.True(box.transform.position.x > x && drag.DragVelocity.x < v && drag.DragVelocity.x > 0);
		Assert.Equal(1f, box.transform.position.y, 3);
		// 100 frames after the release the glide has come to rest near where the finger let go.
		Host.Frame(78);
		Assert.True(box.transform.position.x - 2.5f < 5.5f && drag.DragVelocity.x < 0.1f);
		// A finger gone from the touch list with no Ended leaves the object held still where it
		// was; it does not jump to the corner.
		Host.Touches(Finger(4, 320, 568, TouchPhase.Began));
		Host.Frame();
		Host.Touches(Finger(4, 320, 568, TouchPhase.Moved));
		Host.Frame();
		x = box.transform.position.x;
		Host.Frame(2);
		Assert.Equal(x, box.transform.position.x, 3);
		Assert.Equal(1f, box.transform.position.y, 3);
		NoErrors();
	}
}
