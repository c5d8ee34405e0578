/*
 * Drives the tile-map chain. Setters on the Map object supply the JSON, pixels per unit, level
 * index, materials and the prefab mapping. opC_TM2_ExecuteMySettersAndInit then draws the level on
 * the first frame, under Level, as one root with a child per layer. The tests check tile counts,
 * positions, scales, UV scale and offset, and the "TileMapReady" id arriving one frame later. They
 * also check level changes by next, by index, by restart and by the GoToNextLevel component, plus
 * per-tileset prefabs and the air-tile rule.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class J18_DrawLevel : EngineTest
{
	/// <summary>
	/// Records the frame on which "TileMapReady" arrives.
	/// </summary>
	class Ready : MonoBehaviour { public int At; void TriggerIdFromSendMessage(string id) { if (id == "TileMapReady") At = Time.frameCount; } }

	opC_TM2_TileMapHandeler map;
	GameObject level, tile, special;
	Texture ground = new Texture2D(64, 32), deco = new Texture2D(32, 16);

	public static string Json() { return File.ReadAllText(Root("Assets/TileMaps/TileMap.json")); }

	static Material Mat(Texture t) { Material m = new Material(); m.mainTexture = t; return m; }

	void Build(CLASS_TileSetPrefabReference groundPrefabs)
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Camera", typeof(Camera), typeof(opC_TM2_PixelPerfectCamera));
		new GameObject("Aim", typeof(opC_TM2_CameraAim));
		tile = Host.Prefab("Tile");
		tile.AddComponent<MeshRenderer>();
		tile.AddComponent<opC_TM2_TileMaterial>();
		tile.AddComponent<Ready>();
		special = Host.Prefab("Special");
		special.transform.position = new Vector3(0, 0.5f, 0);
		groundPrefabs.TileSetName = "Ground";
		// Tile index 5 of the "Ground" tileset uses the Special prefab in place of the default
		// tile.
		groundPrefabs.PrefabReference = new[] { new CLASS_TM2_TilePrefab { TileIndex = 5, ThePrefab = special } };
		level = new GameObject("Level");
		GameObject go = new GameObject("Map");
		map = Add<opC_TM2_TileMapHandeler>(go, h => { h.LevelParentGameObject = level; h.LevelRootPrefab = Host.Prefab("Root"); h.TileMapLayerRootPrefab = Host.Prefab("Layer"); h.DefaultTilePrefab = tile; });
		Add<opC_TM2_SetTileMapFileFromJsonFile>(go, s => s.TileMapJson = new TextAsset(Json()));
		Add<opC_TM2_SetVariables>(go, s => s.PixelsPerUnit = 8);
		Add<opC_TM2_SetLevelIndex>(go, s => s.TheLevelIndex = 1);
		Add<opC_TM2_SetTileSetMaterials>(go, s => s.TileSetDefaultMaterialArray = new[] { Mat(ground), Mat(deco) });
		Add<opC_TM2_SetTileSetPrefabs>(go, s => s.TileSetPrefabs = new[] { groundPrefabs });
		Add<opC_TM2_ExecuteMySettersAndInit>(go, s => s.InitOnStart = true);
		Host.Frame();
	}

	/// <summary>
	/// Asserts that exactly one level root exists, then returns its layer i.
	/// </summary>
	Transform Layer(int i) { Assert.Equal(1, level.transform.childCount); return level.transform.GetChild(0).GetChild(i); }

	[Fact]
	public void SettersDrawLevelThenReadyAndLevelChanges()
	{
		Build(new CLASS_TileSetPrefabReference());
		Assert.Equal(2, level.transform.GetChild(0).childCount);
		Assert.Equal(12, Layer(0).childCount);
		Transform front = Layer(1);
		Assert.Equal(7, front.childCount);
		Renderer r = front.GetChild(2).GetComponent<Renderer>(), second = front.GetChild(4).GetComponent<Renderer>();
		Assert.Equal(new Vector3(6, -2, -1), r.transform.position);
		// A UV scale of 0.25 x 0.5 on the 64 x 32 ground texture gives 16 x 16 px tiles, which at
		// 8 pixels per unit become 2 x 2 units.
		Assert.Equal(new Vector3(2, 2, 1), r.transform.localScale);
		Assert.Same(ground, r.material.mainTexture);
		Assert.Equal(new Vector2(0.25f, 0.5f), r.material.mainTextureScale);
		Assert.Equal(new Vector2(0.5f, 0.5f), r.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.5f, 0), second.material.mainTextureOffset);
		Assert.Same(deco, front.GetChild(1).GetComponent<Renderer>().material.mainTexture);
		// On the 32 x 16 deco texture, a 16 px tile is 0.5 of the width and the full height.
		Assert.Equal(new Vector2(0.5f, 1), front.GetChild(1).GetComponent<Renderer>().material.mainTextureScale);
		Ready ready = front.GetChild(0).GetComponent<Ready>();
		// The id has not arrived on the drawing frame; it comes on the next one.
		Assert.Equal(0, ready.At);
		Host.Frame();
		Assert.Equal(Time.frameCount, ready.At);

		map.NextLevel();
		Host.Frame();
		// NextLevel from index 1 lands on index 0.
		Assert.Equal(0, map.LevelIndex);
		Assert.Equal(11, Layer(0).childCount);
		Assert.Equal("Special(Clone)", Layer(0).GetChild(1).name);
		Assert.Equal(new Vector3(4, -3.5f, 0), Layer(0).GetChild(1).position);
		map.GoToLevelIndex(1);
		Host.Frame();
		Assert.Equal(2, level.transform.GetChild(0).childCount);
		Transform drawn = level.transform.GetChild(0);
		map.RestartLevel();
		Host.Frame();
		// A restart must draw a new root in place of the old one.
		Assert.NotSame(drawn, level.transform.GetChild(0));
		Assert.Equal(2, level.transform.GetChild(0).childCount);
		new GameObject("Next", typeof(opC_TM2_GoToNextLevel));
		Host.Frame();
		Assert.Equal(11, Layer(0).childCount);
		NoErrors();
	}

	[Fact]
	public void TileSetPrefabAndAirTileRules()
	{
		GameObject own = Host.Prefab("Own");
		Build(new CLASS_TileSetPrefabReference { AirTileEmpty = false, DefaultTilePrefab = own });
		// With AirTileEmpty false, layer 1 gets 12 tiles instead of 7, mixing the map's default
		// Tile with the tileset's own Own prefab.
		Assert.Equal(12, Layer(1).childCount);
		Assert.Equal("Tile(Clone)", Layer(1).GetChild(1).name);
		Assert.Equal("Own(Clone)", Layer(1).GetChild(2).name);
		map.NextLevel();
		Host.Frame();
		Assert.Equal(30, Layer(0).childCount);
		Assert.Equal("Special(Clone)", Layer(0).GetChild(14).name);
	}
}
