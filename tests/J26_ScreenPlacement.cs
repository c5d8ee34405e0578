/*
 * Places and scales objects from screen metrics on the default 640 × 1136 screen with an
 * orthographic camera of size 5, which gives Ppu pixels per unit. Covered: position from screen
 * percentages and pixel offsets, the fill-screen styles, filling the space between UI borders,
 * random spawns spread in z, static and animated texture sprites, and camera-child scaling. Most
 * components act as soon as they are added, before any frame runs.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J26_ScreenPlacement : EngineTest
{
	const float Ppu = 113.6f; // 1136 px over an orthographic size of 5

	static void Scene()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		Add<Camera>(new GameObject("Camera"), c => c.orthographic = true);
	}

	[Fact]
	public void ObjectsArePlacedAndSizedFromTheScreen()
	{
		Scene();
		GameObject p = new GameObject("P");
		p.transform.position = new Vector3(9, 9, 3);
		Add<opC_OrC_Position>(p, c => { c.ScreenOrigo = Vector2.zero; c.PercentualPosition = new Vector2(0.5f, 0.25f); c.PixelPosition = new Vector2(20, 40); });
		// z stays at 3. The pixel offset converts through Ppu, with y counted downward.
		Assert.Equal(new Vector3(20 / Ppu, 2.5f - 40 / Ppu, 3), p.transform.position);
		// FillLargest takes the 10-unit screen height, and × 0.5 gives 5.
		Assert.Equal(Vector3.one * 5, Add<opC_OrC_FillScreen>(new GameObject(), c => { c.FillScreenStyle = opC_OrC_FillScreenStyle.FillLargest; c.MultiplyFactor = 0.5f; }).transform.localScale);
		new GameObject("Top", typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(640, 136);
		new GameObject("Left", typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(40, 9);
		// 640 − 40 = 600 pixels left beside the "Left" element.
		Assert.Equal(Vector3.one * 600 / Ppu, Add<opC_OrC_FillScreenUiBorders>(new GameObject(), c => { c.UiTopName = "Top"; c.UiLeftName = "Left"; }).transform.localScale);

		// The 0.5 offset shifts spawns so that x falls between 0 and the full screen width.
		var spawn = Add<opC_OrC_InstantiateBasedOnScreen>(new GameObject(), c => { c.GameObjectsToInstantiate = new[] { Host.Prefab("Star") }; c.InstantateCount = 4; c.OffsetScreen = new Vector2(0.5f, 0); c.TheMinPositionZ = 0; c.TheMaxPositionZ = 4; });
		Assert.Equal(4, spawn.transform.childCount);
		for (int i = 0; i < 4; i++)
		{
			Vector3 s = spawn.transform.GetChild(i).position;
			Assert.InRange(s.x, 0, 640 / Ppu);
			Assert.InRange(s.y, -5, 5);
			// z steps evenly from 0 by (4 − 0) / 4 = 1 per spawn.
			Assert.Equal(i, s.z);
		}

		GameObject sprite = new GameObject("Sprite", typeof(MeshRenderer));
		Add<opC_OrC_SimpleTextureSprite>(sprite, c => { c.InitOnAwake = true; c.TextureImageSize = new Vector2(512, 256); c.SpriteOrigin = new Vector2(32, 64); c.SpriteSize = new Vector2(32, 64); });
		Material m = sprite.GetComponent<Renderer>().material;
		// The texture scale is sprite size over texture size.
		Assert.Equal(new Vector2(32f / 512, 64f / 256), m.mainTextureScale);
		// An origin of 64 and a height of 64 give a y offset of 128/256.
		Assert.Equal(new Vector2(32f / 512, 128f / 256), m.mainTextureOffset);
		// x and y come from the sprite size, z from the texture height, each divided by Ppu.
		Assert.Equal(new Vector3(32 / Ppu, 64 / Ppu, 256 / Ppu), sprite.transform.localScale);

		GameObject anim = new GameObject("Anim", typeof(MeshRenderer));
		var a = Add<opC_OrC_AnimatedTextureSprite>(anim, c => { c.InitOnAwake = true; c.TimeFactor = 10; c.TextureImageSize = new Vector2(256, 128); c.SpriteFrameRect = new[] { new Rect(0, 0, 16, 16), new Rect(16, 0, 16, 16), new Rect(32, 0, 16, 16) }; });
		Host.Frame(7);
		Assert.Equal(1, a.FrameIndex);
		// Frame 1 starts 16 pixels into the 256-wide texture.
		Assert.Equal(16f / 256, anim.GetComponent<Renderer>().material.mainTextureOffset.x);
		Assert.Equal(new Vector3(16 / Ppu, 16 / Ppu, 128 / Ppu), anim.transform.localScale);

		GameObject bg = new GameObject("Bg");
		bg.transform.localPosition = new Vector3(0, 0, 10);
		bg.AddComponent<CameraChildScaleToPixelPerfect>();
		// At depth 10 with the camera's 60° field of view, the visible height is 2·tan 30°·10.
		Assert.Equal(2 * Mathf.Tan(30 * Mathf.Deg2Rad) * 10, bg.transform.localScale.z, 3);
		NoErrors();
	}

	static Vector3 Position(ENUM_OrC_ScreenAxis x, ENUM_OrC_ScreenAxis y)
	{
		return Add<opC_OrC_Position>(new GameObject(), c => { c.PercentualAxisX = x; c.PercentualAxisY = y; c.PercentualPosition = new Vector2(0.1f, 0.1f); }).transform.position;
	}

	[Fact]
	public void AxesStylesAndPlayOnceTakeTheirOwnBranch()
	{
		Scene();
		var (l, s) = (ENUM_OrC_ScreenAxis.Longest, ENUM_OrC_ScreenAxis.Shortest);
		// 0.1 of the longest side (10 units) is 1. 0.1 of the 640 px side is 64 px, placed
		// downward.
		Assert.Equal(new Vector3(1, -64 / Ppu), Position(l, s));
		Assert.Equal(new Vector3(64 / Ppu, -1), Position(s, l));
		// The default style matches the screen width.
		Assert.Equal(640 / Ppu, Add<opC_OrC_FillScreen>(new GameObject()).transform.localScale.x, 4);
		// The radial style gives the 10-unit side times √2.
		Assert.Equal(10 * Mathf.Sqrt(2), Add<opC_OrC_FillScreen>(new GameObject(), c => c.FillScreenStyle = opC_OrC_FillScreenStyle.FillRadial).transform.localScale.x, 4);

		GameObject anim = new GameObject("Anim", typeof(MeshRenderer));
		Add<opC_OrC_AnimatedTextureSprite>(anim, c => { c.InitOnAwake = true; c.PlayOnceAndDestroy = true; c.TimeFactor = 10; c.SpriteFrameRect = new[] { new Rect(0, 0, 8, 8), new Rect(8, 0, 8, 8) }; });
		// Played once, the animation is gone somewhere between frame 8 and frame 12.
		Host.Frame(8);
		Assert.True(anim);
		Host.Frame(4);
		Assert.False(anim);
		NoErrors();
	}
}
