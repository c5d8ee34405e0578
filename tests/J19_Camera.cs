/*
 * Builds a scene around the tile map from J18_DrawLevel's JSON and checks the pixel-perfect
 * camera: its size, its snapping to level pixels, its clamping to the current level, and how a
 * parallax layer and a pixel-snapping follower move with it. The camera follows the aim object,
 * not the player. Build stores the player, aim, level root and camera in fields for the tests and
 * runs two frames before returning. The numbers work out to 16 level pixels per world unit. A
 * camera pixel position of (0,0) puts the view's top-left corner at the world origin, with pixel y
 * growing downward.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J19_Camera : EngineTest
{
	GameObject player, aim, level;
	opC_TM2_PixelPerfectCamera cam;

	// Level pixels seen: 640 × 1136 screen pixels / (zoom 8 × retina 2) = 40 × 71.
	void Build(int levelIndex, Vector3 at)
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		player = new GameObject("Player");
		player.transform.position = at;
		player.AddComponent<opC_TM2_SetGlobalPlayer>();
		aim = new GameObject("Aim", typeof(opC_TM2_CameraAim));
		// The camera follows the aim object, so any player movement reaches the camera only as
		// fast as the aim catches up.
		cam = Add<opC_TM2_PixelPerfectCamera>(new GameObject("Camera", typeof(Camera)), c => { c.FollowGameObject = aim; c.CameraZoom = 8; });
		GameObject layer = Host.Prefab("Layer");
		layer.AddComponent<opC_TM2_ParallaxLayer>();
		level = new GameObject("Level");
		Add<opC_TM2_TileMapHandeler>(new GameObject("Map"), h => { h.TileMapFile = JsonUtility.FromJson<CLASS_TM2_file>(J18_DrawLevel.Json()); h.LevelIndex = levelIndex; h.InitOnStart = true;
			h.LevelParentGameObject = level; h.LevelRootPrefab = Host.Prefab("Root"); h.TileMapLayerRootPrefab = layer; h.DefaultTilePrefab = Host.Prefab("Tile"); h.TileSetPrefabs = new CLASS_TileSetPrefabReference[0]; });
		Host.Frame(2);
	}

	[Fact]
	public void CameraSizedOnPlayerInLevelAimLerpsSnapAndParallax()
	{
		Build(1, new Vector3(2.03f, -1.47f, 0));
		GameObject sprite = new GameObject("Sprite");
		Add<opC_TM2_FollowPositionInPixels>(sprite, f => { f.FollowGameObject = player; f.InitOnStart = true; });
		Host.Frame();
		// 71 visible level pixels / 16 = 4.4375 units tall, and half of that is the orthographic
		// size 2.21875.
		Assert.Equal(2.21875f, cam.GetComponent<Camera>().orthographicSize, 4);
		// Player x 2.03 is 32.48 px and snaps to 32 px = 2. The y puts the view's top edge at 0.
		Assert.Equal(new Vector3(2, -2.21875f, -10), cam.transform.position);
		// Each axis rounds to the nearest 1/16 unit: −1.47 × 16 = −23.52 → −24 px = −1.5.
		Assert.Equal(new Vector3(2, -1.5f, 0), sprite.transform.position);
		Transform back = level.transform.GetChild(0).GetChild(0);
		// The first layer moves by half the camera's pixel offset: camera at 12 px gives 6 px =
		// 0.375. The second layer stays at 0.
		Assert.Equal(0.375f, back.position.x, 4);
		Assert.Equal(0f, level.transform.GetChild(0).GetChild(1).position.x);

		player.transform.position = new Vector3(10, -10, 0);
		Host.Frame();
		// Each frame the aim closes 10% of its remaining distance to the player.
		Assert.Equal(2.03f + 0.1f * 7.97f, aim.transform.position.x, 4);
		Host.Frame(100);
		// The player went far past the level, so the camera stops at the limit of level 1: x at 24
		// px and y at 0.
		Assert.Equal(new Vector2(24, 0), opC_TM2_Global.CameraPixelPosition);
		// 24 px / 16 = 1.5, plus the half-width 1.25 (20 of the 40 visible pixels).
		Assert.Equal(2.75f, cam.transform.position.x, 4);
		Assert.Equal(0.75f, back.position.x, 4);
		NoErrors();
	}

	[Fact]
	public void CameraKeptInsideCurrentLevelUnlessUnconstrained()
	{
		Build(0, Vector3.zero);
		// Level 0 starts with the view's top-left corner on the origin.
		Assert.Equal(new Vector3(1.25f, -2.21875f, -10), cam.transform.position);
		player.transform.position = new Vector3(10, -10, 0);
		Host.Frame(100);
		// These are the furthest pixels level 0 allows for a 40 × 71 view.
		Assert.Equal(new Vector2(56, 9), opC_TM2_Global.CameraPixelPosition);
		cam.ConstrainMovement = false;
		Host.Frame();
		// Unclamped: 10 × 16 − 20 = 140 and 10 × 16 − 35.5 = 124.5, which becomes 124.
		Assert.Equal(new Vector2(140, 124), opC_TM2_Global.CameraPixelPosition);
	}
}
