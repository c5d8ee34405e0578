/*
 * Checks that the 2D settings handler sets the frame rate and pixel-format globals. Also checks
 * the pixel-perfect camera's placement from pixel coordinates, text sizing, handlers appending
 * sprites and sheets to global lists, and two utility functions.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class J27_2dSetup : EngineTest
{
	[Fact]
	public void SettingsCameraTextAndSpritesFollowTheFormat()
	{
		// These lists are static, so they are cleared to keep earlier tests from adding to them.
		A2dGraphicsVariables.SpriteGraphics = null;
		A2dGraphicsVariables.SpriteSheets = null;
		Add<A2dSettingsHandeler>(new GameObject("Settings"), s => { s.FrameRate = 30; s.ScreenFormat = ScreenFormat.iPhone4; });
		Assert.Equal(30, Application.targetFrameRate);
		// iPhone4 means 2 pixels per point. The multiplier is reversed to 0.5.
		Assert.Equal(2, A2dGraphicsVariables.PixelsPerPoint);
		Assert.Equal(0.5f, A2dGraphicsVariables.PixelMultiplyer);

		GameObject cam = new GameObject("Camera", typeof(Camera));
		var ppc = Add<PixelPerfectCamera>(cam, c => { c.CameraPositionLeft = 32; c.CameraPositionTop = 64; });
		// 1136 / 256 = 4.4375 units of half-height.
		Assert.Equal(1136f / 256, cam.GetComponent<Camera>().orthographicSize, 4);
		// One unit per 64 of CameraPositionLeft puts 32 at x = 3. y is −(64/64) minus the size.
		Assert.Equal(new Vector3(3, -1136f / 256 - 1, -10), cam.transform.position);

		GameObject text = new GameObject("Text", typeof(TextMesh), typeof(PixelPerfectTextMesh));
		Add<SpriteSheetHandeler>(new GameObject(), h => h.SpriteSheets = new[] { new SpriteSheet { Id = "sheet" } });
		Add<SpriteHandeler>(new GameObject(), h => h.SpriteGraphics = new[] { new SpriteGraphic { Id = "a" } });
		Add<SpriteHandeler>(new GameObject(), h => h.SpriteGraphics = new[] { new SpriteGraphic { Id = "b" } });
		ppc.CameraPositionLeft = 96;
		Host.Frame();
		// Moving CameraPositionLeft to 96 adds one unit.
		Assert.Equal(4f, cam.transform.position.x, 4);
		// 10/64 scaled by the 0.5 multiplier.
		Assert.Equal(10f / 64 * 0.5f, text.GetComponent<TextMesh>().characterSize, 5);
		// Both handlers append to the shared list in the order they were added.
		Assert.Equal(new[] { "a", "b" }, A2dGraphicsVariables.SpriteGraphics.Select(g => g.Id));
		Assert.Equal("sheet", A2dGraphicsVariables.SpriteSheets.Single().Id);

		Assert.Equal(3.14f, opC_H_UtilFunctions.ToFixed(3.14159f, 2));
		int[] shuffled = opC_H_UtilFunctions.RandomizeBuiltinIntegerArray(Enumerable.Range(0, 20).ToArray());
		Assert.Equal(Enumerable.Range(0, 20), shuffled.OrderBy(i => i));
		// Twenty elements make an unchanged order after shuffling all but impossible.
		Assert.NotEqual(Enumerable.Range(0, 20), shuffled);
		NoErrors();
	}

	[Fact]
	public void EachFormatGivesItsPixelsPerPoint()
	{
		foreach (var (format, ppp) in new[] { (ScreenFormat.Default1x, 1), (ScreenFormat.Default3x, 3) })
		{
			Add<A2dSettingsHandeler>(new GameObject(), s => { s.ScreenFormat = format; s.ReversePixelMultiplyer = false; });
			Assert.Equal(ppp, A2dGraphicsVariables.PixelsPerPoint);
			// With ReversePixelMultiplyer false, both formats leave the multiplier at 2.
			Assert.Equal(2f, A2dGraphicsVariables.PixelMultiplyer);
		}
	}
}
