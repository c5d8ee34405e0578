using UnityEngine;
using System.Collections;
[System.Serializable]
public class opC_TM2_TileMapHandeler : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;
	//! The Pixels that make up 1 Unit
	public int PixelsPerUnit;	
	//! The .Json file used to create the tile map level.
	public CLASS_TM2_file TileMapFile;
	//! The level index
	public int LevelIndex;
	//! The levels parent gameobject
	public GameObject LevelParentGameObject;
	//! Prefab used for the levels root gameobject
	public GameObject LevelRootPrefab;
	//! Prefab used for the map layer gameobject
	public GameObject TileMapLayerRootPrefab;
	//! The array of default materials to use for each tileset. There is a tileset for each element. E.g. [0] = First tileset, [1] = second tileset, ... [10] = eleventh tileset
	public Material[] TileSetDefaultMaterialArray;
	//! The default prefab used for any tile that doesnt have any settings. It has to have a TileMapTile.cs attached to it
	public GameObject DefaultTilePrefab;	
	//! Array of prefabs for each tile in each tile set. Prefabs are created with this array: What tile set the tile is in & what tile index it has
	public CLASS_TileSetPrefabReference[] TileSetPrefabs;
	//! Used to instantiate() the root object for this level. Gets created on init. Any callings to moving the level(scroll) should move this gameobject.
	private GameObject LevelRootGameObject;
	//! Used to instantiate() the root objects for the tile map layers(back to front). They get created on init in the correct order. Set the Position and parallax settings to offset the parallax.
	private GameObject[] TileMapLayerRootGameObjects;	
	//! Checking for repeating tile pregabs and keeping track of used tile set prefabs.
	private UnityScript.Lang.Array LoadedTilePrefabsPaths;
	//! Checking for repeating tile pregabs and keeping track of used tile set prefabs.
	private UnityScript.Lang.Array LoadedTilePrefabGameObjects;
	/// <summary>
	/// InitOnAwake is left off, so drawing normally waits until the setter components have filled
	/// this handler and then call Init.
	/// </summary>
	public opC_TM2_TileMapHandeler()
	{
		DoLog = true;
		ExecuteOnInit = true;			
		PixelsPerUnit = 16;			  
	    
	    
	}
	//! Locatings index inside of tile sets path array to avoid repeating loading the same tile set prefabs.
	public virtual int StringExistsInArray ( string TheString , UnityScript.Lang.Array TheArray  )
	{
		for (int i = 0;i < TheArray.length;i++) {
			if( object.Equals(TheArray[i], TheString) ) {
				return i;
			}
		}
		return -1;
	}
	//! Custom log for this Component
	public virtual void  Log ( object TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_TileMapHandeler : " + TheMessage);
		}
	}
	public virtual void  Awake ()
	{	
		Log("Awake");
		// Registers in Awake, even when InitOnAwake is off, so the setters, tiles and snapping
		// scripts can reach this handler through the global.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript = this;
		if( InitOnAwake ) {
			Init();
		}
	}
	public virtual void  Start ()
	{	
		Log("Start");
		if( InitOnStart ) {
			Init();
		}
	}
	public virtual void  Init ()
	{	
		Log("Init");			
		if( ExecuteOnInit ) {
			StartCoroutine(Execute());
		}
	}
	//! Draws the next level
	public virtual void  NextLevel (){
		// Wraps back to level 0 after the last level. For example, with 3 levels index 2 becomes
		// 0. An empty level array makes this modulo divide by zero.
		LevelIndex = (LevelIndex + 1) % TileMapFile.arrayOfLevels.Length;
		StartCoroutine(Execute());
	}
	//! Draws the current level
	public virtual void  RestartLevel (){	GoToLevelIndex(LevelIndex);	}
	//! Draws level with given index 
	public virtual void  GoToLevelIndex ( int TheIndex  )
	{
		// The index is used as given, and DrawLevel reads arrayOfLevels with it, so it must be in
		// range.
		LevelIndex = TheIndex;
		StartCoroutine(Execute());
	}
	public virtual IEnumerator Execute (){	
		Log("Execute");
		
		// Deactivating first stops the old level's scripts and rendering for the rest of this
		// frame, because Destroy only takes effect at the end of the frame.
		ClearCurrentLevelIfExists();
		DrawLevel();
		
		// Waits one frame so the new tiles have had Start called before the ready message and the
		// camera reset.
		yield return null;
		BroadCastOnReady();
		// Both camera scripts must be registered in the global by now. Init runs again after every
		// draw so the aim jumps straight to the player.
		opC_TM2_Global.opC_TM2_PixelPerfectCameraScript.Init();
		opC_TM2_Global.opC_TM2_CameraAimScript.Init();		
	}
	//! If you want to make more than 1 level(You mostly want to make additional levels. 1 level is a waste of the script)
	public virtual void  ClearCurrentLevelIfExists (){
		if( LevelRootGameObject ) {
			LevelRootGameObject.SetActive(false);
			UnityEngine.Object.Destroy(LevelRootGameObject);
		}
	}
	//! Any class can reciave this message by adding [this method name] TriggerIdFromSendMessage( string RecivedTriggerId ). 
	public virtual void  BroadCastOnReady (){
		Log("BroadCastOnReady");
		string TriggerId = "TileMapReady";
		// Reaches only active objects under the new root. DontRequireReceiver keeps tiles without
		// the handler from raising errors.
		LevelRootGameObject.BroadcastMessage("TriggerIdFromSendMessage",TriggerId,SendMessageOptions.DontRequireReceiver);
	}	
	/// <summary>
	/// Builds one root, then one child root per layer, then one tile per map cell. Any previous
	/// level must already be cleared.
	/// </summary>
	public virtual void  DrawLevel (){
		Log("DrawLevel");
		LoadedTilePrefabsPaths = new UnityScript.Lang.Array ();
		LoadedTilePrefabGameObjects = new UnityScript.Lang.Array ();
		int i = 0 , j = 0 , ii = 0 ;
		GameObject CurrentTilePrefab ;
		int TileSetIndex , TileIndex ;
		Vector3 NewPosition ;
		GameObject TheNewTileInstance ;
		CLASS_TM2_tileSet ThisTileSet ;	
		
		LevelRootGameObject = UnityEngine.Object.Instantiate(LevelRootPrefab,Vector3.zero,Quaternion.identity);
		LevelRootGameObject.transform.SetParent(LevelParentGameObject.transform,false);
		
		//! Create the tile map layer gameobjects
		int NumberOfTileMapLayers = TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers.Length; 
		TileMapLayerRootGameObjects = new GameObject[NumberOfTileMapLayers];
		for (i = 0;i < NumberOfTileMapLayers;i++) {
			TileMapLayerRootGameObjects[i] = UnityEngine.Object.Instantiate(TileMapLayerRootPrefab,Vector3.zero,Quaternion.identity);
			TileMapLayerRootGameObjects[i].transform.SetParent(LevelRootGameObject.transform,false);
			
			//! Set the parallax gameobject
			opC_TM2_ParallaxLayer ParallaxComponent = null;
			// Parallax speed is copied from the JSON only when the layer prefab carries the
			// component.
			ParallaxComponent = TileMapLayerRootGameObjects[i].GetComponent("opC_TM2_ParallaxLayer")as opC_TM2_ParallaxLayer;
			if( ParallaxComponent ) {
				ParallaxComponent.ParallaxSpeed = new Vector2(TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].parallaxSpeed.FLOAT_x,TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].parallaxSpeed.FLOAT_y);
			}
		    
		    
			// Maps each layer-local tile set slot to its index in TileMapFile.tileSets by
			// identifier. An identifier that finds no match leaves its slot at 0, so the first
			// tile set is used.
			int[] TileSetArrayIndexes = new int[TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].ARRAY_useTileSetsWithIdentifyer.Length]  ;	
		    
			//! Add all the tile map index values so it coordinates with the proper tile set in the array
			for (ii = 0;ii < TileSetArrayIndexes.Length;ii++) {
				string TheIdentify = TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].ARRAY_useTileSetsWithIdentifyer[ii]  ;
				for (int jj = 0;jj < TileMapFile.tileSets.Length;jj++) {
					if( TheIdentify == TileMapFile.tileSets[jj].STRING_tileSetIdentifyer ) {
						TileSetArrayIndexes[ii] = jj;
						break;
					}
				}
			}			
		    
		    
			for (j = 0;j < TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].map.Length;j++) {							
				// INTEGER_tileSetIndex indexes the layer's identifier list, not the global
				// tileSets.
				TileSetIndex = (TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].map[j].INTEGER_tileSetIndex);
				TileIndex = (TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].map[j].INTEGER_tileIndex);
				ThisTileSet = (TileMapFile.tileSets[TileSetArrayIndexes[TileSetIndex]])  ;
				// Prefab priority runs from the global default, to the tile set's default, to a
				// per-tile entry with this TileIndex. The first reference whose TileSetName equals
				// the tile set name wins.
				CurrentTilePrefab = DefaultTilePrefab ;
				CLASS_TileSetPrefabReference ThisTileSetPrefabReference = null ;
				for (ii = 0;ii < TileSetPrefabs.Length;ii++) {
					if( TileSetPrefabs[ii].TileSetName == ThisTileSet.STRING_tileSetName ) {
						ThisTileSetPrefabReference = TileSetPrefabs[ii];
						if( ThisTileSetPrefabReference.DefaultTilePrefab ) {
							CurrentTilePrefab = ThisTileSetPrefabReference.DefaultTilePrefab;
						}
						CLASS_TM2_TilePrefab ThisTilePrefab = null;
						for (int jj = 0;jj < ThisTileSetPrefabReference.PrefabReference.Length;jj++) {
							ThisTilePrefab = ThisTileSetPrefabReference.PrefabReference[jj];
							if( ThisTilePrefab.TileIndex == TileIndex ) {
								CurrentTilePrefab = ThisTilePrefab.ThePrefab;
								break;
							}
						}
						break;
					}
				}
				
				Vector2 TilePixelSize = new Vector2(TileMapFile.tileSets[TileSetArrayIndexes[TileSetIndex]].tilePixelSize.INTEGER_width,TileMapFile.tileSets[TileSetArrayIndexes[TileSetIndex]].tilePixelSize.INTEGER_height)  ;		
			    
				// The map is a flat row-major array and rows go downward. With width 10, j = 23,
				// 16x16 tiles and 16 PixelsPerUnit, the tile lands at x = 3, y = -2. A higher
				// zIndex gives a smaller z.
				NewPosition = new Vector3((j % TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].mapSize.INTEGER_width) * (TilePixelSize.x / PixelsPerUnit),-Mathf.Floor((float)(j / TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].mapSize.INTEGER_width)) * (TilePixelSize.y / PixelsPerUnit),-TileMapFile.arrayOfLevels[LevelIndex].arrayOfLayers[i].FLOAT_zIndex)  ;
			    
				//! If the air tile is set to be empty
				bool ThisTypeOfTileisAirTile = (TileIndex == TileMapFile.tileSets[TileSetArrayIndexes[TileSetIndex]].tileSetEditorSettings.INTEGER_airTile)  ;
				bool DrawTile = true;
				if( ThisTileSetPrefabReference != null  ) {
					// A tile is skipped only when its tile set has a reference with AirTileEmpty
					// set and this is the air tile. Tile sets without a reference draw every tile.
					DrawTile = !ThisTileSetPrefabReference.AirTileEmpty || !ThisTypeOfTileisAirTile;
				}
				if( DrawTile ) {
					// The prefab's own position acts as an offset. SetParent with false makes the
					// result local to the layer root.
					TheNewTileInstance = UnityEngine.Object.Instantiate(CurrentTilePrefab,NewPosition + CurrentTilePrefab.transform.position,Quaternion.identity);
					TheNewTileInstance.transform.SetParent(TileMapLayerRootGameObjects[i].transform,false);						
					
					opC_TM2_TileMaterial TileMaterialComponent = null;			
					TileMaterialComponent = TheNewTileInstance.GetComponent("opC_TM2_TileMaterial")as opC_TM2_TileMaterial;		
					if( TileMaterialComponent ) {
						// The material is picked by global tile set index, so the material array
						// must follow the order of tileSets in the JSON.
						Material TheTileMaterial = TileSetDefaultMaterialArray[TileSetArrayIndexes[TileSetIndex]]  ;
						TileMaterialComponent.setTile(TileIndex,ThisTileSet,TheTileMaterial);
					}
				}
			}
		}
	}
}
