/*scripts used by the tilemap in game, keep in mind that distributed and tilemap app have to have the same version*/
using UnityEngine;

//JSON structure of Tilemap file
[System.Serializable]
public class CLASS_TileSetPrefabReference {
	public string TileSetName;
	public bool AirTileEmpty;
	public GameObject DefaultTilePrefab;
	public CLASS_TM2_TilePrefab[] PrefabReference;

	/// <summary>
	/// New instances start with AirTileEmpty true.
	/// </summary>
	public CLASS_TileSetPrefabReference() {
		AirTileEmpty = true;
	}
}
[System.Serializable]
public class CLASS_TM2_TilePrefab {
	public string TheName;
	public int TileIndex;
	public GameObject ThePrefab;
}
/// <summary>
/// Root of a tile-map file. The field names, including their type prefixes, are the file's keys and
/// have to stay in step with it.
/// </summary>
[System.Serializable]
public class CLASS_TM2_file {
	public string STRING_application;
	public string STRING_name;
	public CLASS_TM2_globalEditorSettings globalEditorSettings;
	public CLASS_TM2_parallaxMode parallaxMode;
	public CLASS_TM2_resources resources;
	public CLASS_TM2_tileSet[] tileSets;
	/// <summary>
	/// Indexed by the tile-map handler's LevelIndex; the pixel-perfect camera reads levelPixelSize
	/// from the selected entry.
	/// </summary>
	public CLASS_TM2_arrayOfLevel[] arrayOfLevels;
}

[System.Serializable]
public class CLASS_TM2_globalEditorSettings {
	public int INTEGER_selectedTileSet;
	public int INTEGER_selectedTile;
	public float FLOAT_applicationZoomFactor;
	public bool BOOLEAN_outlineLayers;

	public bool BOOLEAN_disablePixelSmoothing;
	public bool BOOLEAN_disablePaletteSmoothing;
}
[System.Serializable]
public class CLASS_TM2_parallaxMode {
	public bool BOOLEAN_parallaxModeOn;
	public int INTEGER_screenSizeWidth;
	public int INTEGER_screenSizeHeight;
}
[System.Serializable]
public class CLASS_TM2_resources {
	public CLASS_TM2_ImageResource[] images;
}
[System.Serializable]
public class CLASS_TM2_ImageResource {
	public string STRING_objectType;
	public string STRING_imgIdentifyer;
}
[System.Serializable]
public class CLASS_TM2_tileSet {
	public string STRING_tileSetName;
	public string STRING_tileSetIdentifyer;
	public string STRING_imgIdentifyer;
	public CLASS_TM2_integerPosition pixelStartPosition;
	public CLASS_TM2_integerSize tilePixelSize;
	public CLASS_TM2_integerPosition pixelSpaceBetweenTiles;
	public CLASS_TM2_integerTileSize tileCount;
	public CLASS_TM2_tileSetEditorSettings tileSetEditorSettings;
}
[System.Serializable]
public class CLASS_TM2_integerPosition {
	public int INTEGER_x;
	public int INTEGER_y;

}
[System.Serializable]
public class CLASS_TM2_integerSize {
	public int INTEGER_width;
	public int INTEGER_height;
}
[System.Serializable]
public class CLASS_TM2_integerTileSize {
	public int INTEGER_tilesWide;
	public int INTEGER_tilesHigh;
}
[System.Serializable]
public class CLASS_TM2_tileSetEditorSettings {
	public int INTEGER_airTile;
	public int INTEGER_paletteTilesWide;
	public CLASS_TM2_integerPosition pixelSpaceBetweenTiles;
	public float FLOAT_paletteZoom;
}
[System.Serializable]
public class CLASS_TM2_arrayOfLevel {
	public string STRING_objectType;
	public string STRING_levelName;
	public string STRING_textString;
	/// <summary>
	/// The pixel-perfect camera uses these as the upper bounds for its top-left offset, after
	/// subtracting the visible span.
	/// </summary>
	public CLASS_TM2_integerSize levelPixelSize;
	public float FLOAT_tileZoomFactor;
	public CLASS_TM2_Layer[] arrayOfLayers;
}
[System.Serializable]
public class CLASS_TM2_Layer {
	public string STRING_objectType;
	public string STRING_layerName;
	public float FLOAT_zIndex;
	public CLASS_TM2_editorSettings editorSettings;
	public string[] ARRAY_useTileSetsWithIdentifyer;
	public CLASS_TM2_floatPoint parallaxSpeed;
	public CLASS_TM2_integerSize mapSize;
	public CLASS_TM2_tile[] map;
}
[System.Serializable]
public class CLASS_TM2_editorSettings {
	public bool BOOLEAN_visible;
	public bool BOOLEAN_soloVisibility;
}
[System.Serializable]
public class CLASS_TM2_floatPoint {
	public float FLOAT_x;
	public float FLOAT_y;
}
[System.Serializable]
public class CLASS_TM2_tile {
	public int INTEGER_tileIndex;
	public int INTEGER_tileSetIndex;
	public string STRING_textString;
	public string STRING_tag;
}
