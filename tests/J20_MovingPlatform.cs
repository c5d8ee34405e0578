/*
 * Tests the boundary-seeking moving platform, which gets speed 1 and restarts on the
 * "TileMapReady" id. It is tried once as a tile prefab placed by the map, with walls on the other
 * tiles, and once as a standalone object beside a single wall.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J20_MovingPlatform : EngineTest
{
	/// <summary>
	/// onStart chooses whether the platform initialises on Start or waits for a listed trigger id.
	/// </summary>
	static GameObject Platform(GameObject go, bool onStart)
	{
		go.AddComponent<BoxCollider>();
		Add<opC_TM2_LinearMoveXOrYWithBoundaries_2>(go, p => { p.InitOnStart = onStart; p.Speed = 1; p.TriggerIds = new[] { "TileMapReady" }; });
		return go;
	}

	[Fact]
	public void PlatformInLevelMovesBetweenWallsOnceMapIsReady()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Camera", typeof(Camera), typeof(opC_TM2_PixelPerfectCamera), typeof(opC_TM2_CameraAim));
		GameObject wall = Host.Prefab("Wall"), level = new GameObject("Level");
		wall.AddComponent<BoxCollider>();
		Add<opC_TM2_TileMapHandeler>(new GameObject("Map"), h => { h.TileMapFile = JsonUtility.FromJson<CLASS_TM2_file>(J18_DrawLevel.Json()); h.InitOnStart = true;
			h.LevelParentGameObject = level; h.LevelRootPrefab = Host.Prefab("Root"); h.TileMapLayerRootPrefab = Host.Prefab("Layer"); h.DefaultTilePrefab = wall;
			// Only tile index 5 of the "Ground" set becomes a platform. Every other tile uses the
			// collider-bearing wall prefab.
			h.TileSetPrefabs = new[] { new CLASS_TileSetPrefabReference { TileSetName = "Ground", PrefabReference = new[] { new CLASS_TM2_TilePrefab { TileIndex = 5, ThePrefab = Platform(Host.Prefab("Platform"), false) } } } }; });
		Host.Frame();
		var p = level.GetComponentInChildren<opC_TM2_LinearMoveXOrYWithBoundaries_2>();
		Assert.Equal(new Vector3(2, -2, 0), p.transform.position);
		// Until the map's ready id arrives, the boundaries still hold their initial value.
		Assert.Equal(-10f, p.NegativeBoundary);
		Host.Frame();
		// The boundaries are offsets from the start x of 2, so the platform turns at 2 + 2 = 4 and
		// at 2 − 1 = 1.
		Assert.Equal(-1f, p.NegativeBoundary);
		Assert.Equal(2f, p.PositiveBoundary);
		Host.Frame(48);
		Assert.Equal(4f, p.transform.position.x, 3);
		Assert.Equal(-2f, p.transform.position.y);
		Host.Frame(25);
		Assert.Equal(2.5f, p.transform.position.x, 3);
		Host.Frame(25);
		Assert.Equal(1f, p.transform.position.x, 3);
		NoErrors();
	}

	[Fact]
	public void MissKeepsBoundaryAndOnlyListedIdRestarts()
	{
		new GameObject("Wall", typeof(BoxCollider)).transform.position = new Vector3(-3.7f, 0, 0);
		var p = Platform(new GameObject("Platform"), true).GetComponent<opC_TM2_LinearMoveXOrYWithBoundaries_2>();
		Host.Frame();
		// No wall lies on the positive side, so that boundary stays at 10.
		Assert.Equal(-3f, p.NegativeBoundary);
		Assert.Equal(10f, p.PositiveBoundary);
		Host.Frame(10);
		// An id that is not in TriggerIds leaves the start position alone. Only "TileMapReady"
		// resets it to the current local position.
		p.SendMessage("TriggerIdFromSendMessage", "Other");
		Assert.Equal(Vector3.zero, p.StartLocalPosition);
		Vector3 at = p.transform.localPosition;
		p.SendMessage("TriggerIdFromSendMessage", "TileMapReady");
		Assert.Equal(at, p.StartLocalPosition);
	}
}
