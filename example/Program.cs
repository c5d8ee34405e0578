// The example: plays the engine's part for one of four scenes. It builds the scene in code (the objects,
// components and inspector values a scene would hold, prefabs, blank placeholder art), runs frames with
// scripted touches and prints what the player would see, as the scene's scripts computed it.
//   dotnet run --project example -- spinner|puzzle|tilemap|animals
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main(string[] args)
	{
		// Formats such as "0.00" then always print a dot as the decimal separator, so the output
		// doesn't change with the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Dictionary<string, Action> scenes = new Dictionary<string, Action> {
			{ "spinner", Spinner }, { "puzzle", Puzzle }, { "tilemap", TileMap }, { "animals", Animals } };
		Action scene;
		// Exactly one argument, and it must be one of the four scene names. Anything else prints
		// the usage line and exits with 1.
		if (args.Length != 1 || !scenes.TryGetValue(args[0], out scene))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- spinner|puzzle|tilemap|animals");
			return 1;
		}
		scene();
		// A scene that printed its report still exits with 1 if Host.Errors holds any entry after
		// its frames.
		return Host.Errors.Count == 0 ? 0 : 1;
	}

	// ---- Spinner: a finger spins the fidget spinner; progress, level and blur follow; progress is saved.

	static void Spinner()
	{
		// Objects are created in the order a scene would list them. Each one gets its Awake as it
		// is made active.
		new GameObject("ResolutionHandler", typeof(ResolutionHandler));
		new GameObject("StateHandler", typeof(Statehandler));
		OrthographicCamera();
		new GameObject("TouchHandler", typeof(opC_To2_Handler));

		// The top bar's styles: LevelHUD and ProgressMeter carry the level display.
		GameObject container = Ui("InvisibleContainerTop", 0);
		Anchor(container, new Vector2(0.5f, 1));
		GameObject hud = Ui("LevelHUD", 60);
		hud.AddComponent<Text>();
		Add<ppFS_LevelHUD>(hud, l => { l.InitOnAwake = false; l.InitOnStart = true; }); // after the bar writes its placeholder
		GameObject meter = Ui("ProgressMeter", 20);
		// The meter halves are plain children of the meter style. Instantiating the style copies
		// them along with it, and the meter's two references are remapped to the copies.
		GameObject clockwise = Ui("ClockWiseMeter", 20, meter.transform), reverse = Ui("ReverseClockWiseMeter", 20, meter.transform);
		Add<ppFS_ProgressMeter>(meter, m => { m.ClockWiseMeter = clockwise; m.ReverseClockWiseMeter = reverse; });
		// "Row" places its children side by side in UiHandler.Layout, and "Column" stacks them.
		// Both have height 0, so their size comes from their children.
		GameObject canvas = MakeCanvas(container, Ui("Row", 0), Ui("Column", 0), hud, meter);

		GameObject effects = new GameObject("LevelUpEffects");
		GameObject flash = Host.Prefab("LevelUpFlash");
		// The report counts the children of LevelUpEffects as the level-ups shown. The flash
		// prefab is given that object's name as its ParentGameObjectName.
		Add<opC_H_ParentToNamedOnAwake>(flash, p => p.ParentGameObjectName = "LevelUpEffects");
		ppFS_Handler progress = Add<ppFS_Handler>(new GameObject("ppFS_Handler"), h => {
			h.LevelUpDistance = 1;
			h.InstantiateAtLevel = new CLASS_ppFS_H_InstantiateAtLvl[0];
			h.InstantiateAtEachLevelUp = flash;
		});

		// The report looks up the HUD and the meter with GetComponentInChildren on UiTop. Both
		// must end up beneath it for the report to work.
		GameObject top = Ui("UiTop", 0, canvas.transform);
		Stretch(top);
		top.AddComponent<ppFS_UiControlsTop>();

		GameObject spinner = new GameObject("FidgetSpinner");
		GameObject sharp = Child("Spinner", spinner), blurred = Child("SpinnerBlurred", spinner);
		// Only the sharp art is active at rest. The blurred child starts hidden.
		blurred.SetActive(false);
		FidgetSpinner fs = Add<FidgetSpinner>(spinner, s => {
			s.InitOnAwake = false;
			s.InitOnStart = true; // after the top bar is built: the tap area leaves it out
			// This is the name the top container's copy gets: Instantiate appends "(Clone)", and
			// UiHandler appends its running element number, 0 for the first element built.
			s.UiTopName = "InvisibleContainerTop(Clone)0";
			// Sorted by speed: the sharp art at 0 °/s and the blurred art from 720 °/s.
			s.MotionBlurLevels = new[] {
				new CLASS_FS_ShowGameObjectAtRotationSpeed { Speed = 0, GameObject = sharp },
				new CLASS_FS_ShowGameObjectAtRotationSpeed { Speed = 720, GameObject = blurred } };
		});

		Action<string> report = when => {
			ppFS_LevelHUD shown = top.GetComponentInChildren<ppFS_LevelHUD>();
			ppFS_ProgressMeter bar = top.GetComponentInChildren<ppFS_ProgressMeter>();
			// The angle goes through Mathf.Repeat, so it prints within 0..360 however many turns
			// were made.
			Console.WriteLine("{0,-16} angle {1,5:0.0}°  speed {2,6:0} °/s  progress {3:0.000}  level {4}  HUD \"{5}\"  meter x {6:0.00}  blur {7} {8}  level-ups shown {9}",
				when, Mathf.Repeat(spinner.transform.localEulerAngles.z, 360), fs.DragVelocity, progress.Progress, progress.TheLvl,
				shown.GetComponent<Text>().text, bar.ClockWiseMeterRectTransfrom.localScale.x, fs.LastMotionBlurIndex,
				sharp.activeSelf ? sharp.name : blurred.name, effects.transform.childCount);
		};

		// The first report waits two frames, so the InitOnStart components have built the top bar
		// and the tap area before TapRect is printed.
		Host.Frame(2);
		Console.WriteLine("tap area (from the top-left, below the top bar): " + fs.TapRect);
		report("start");
		// A finger on the spinner's right goes round its centre (the screen's centre) three and a
		// third turns, 30° a frame, and lifts.
		Vector2 at = Vector2.zero;
		// This makes 41 touches and 40 steps of 30°, 1200° in all. The finger starts at (520,
		// 568), 200 pixels right of the centre, and stops at 1200° ≡ 120°, which is (220, 741.2).
		for (int i = 0; i <= 40; i++)
		{
			float a = i * 30 * Mathf.Deg2Rad;
			at = new Vector2(320 + 200 * Mathf.Cos(a), 568 + 200 * Mathf.Sin(a));
			Touch(at, i == 0 ? TouchPhase.Began : TouchPhase.Moved);
		}
		// The lift happens where the last move stopped, so no jump is added to the drag.
		Touch(at, TouchPhase.Ended);
		report("after the spin");
		// No touches for 150 frames, so the spinner moves on its own between the two reports.
		Host.Frame(150);
		report("after the glide");
		Console.WriteLine("progress saved in PlayerPrefs: run again to go on from it");
	}

	// ---- Puzzle: a trigger picks a tile; fingers carry every piece to its goal.

	static void Puzzle()
	{
		// The piece tracing below needs this camera to convert between world and screen points.
		Camera camera = OrthographicCamera();
		new GameObject("TouchHandler", typeof(opC_To2_Handler));

		GameObject goToPuzzle = Host.Prefab("GoToPuzzle");
		goToPuzzle.AddComponent<GoToPuzzle>();
		GameObject piecePrefab = Host.Prefab("PuzzlePiece");
		piecePrefab.AddComponent<MeshRenderer>();
		piecePrefab.AddComponent<BoxCollider>();
		Add<ppP_PuzzlePiece>(piecePrefab, p => { p.SnapDistanceUnits = 0.3f; p.StartScaleFactor = 0.8f; p.DoAnimateBack = true; });
		// The pieces are placed under "Pieces", so the loop below can wait for
		// pieces.transform.childCount.
		Add<opC_H_ParentToNamedOnAwake>(piecePrefab, p => p.ParentGameObjectName = "Pieces");
		GameObject pieces = new GameObject("Pieces");

		GameObject selector = new GameObject("Selector");
		// Two tiles, with triggers PickPuzzle1 and PickPuzzle2 and TheIndex 0 and 1.
		for (int i = 0; i < 2; i++)
		{
			int index = i;
			Add<PuzzleSelectorTile>(Child("PuzzleTile" + (i + 1), selector), t => {
				t.ExecuteOnInit = false; // a tile acts on its trigger only
				t.TriggerIds = new[] { "PickPuzzle" + (index + 1) };
				t.TheIndex = index;
				t.InstantiateOnTap = goToPuzzle;
			});
		}
		Add<opC_Sel_Handler>(new GameObject("SelectorHandler"), s => s.TheSelector = selector);
		opC_Puz_Handler puzzles = Add<opC_Puz_Handler>(new GameObject("PuzzleHandler"), h => {
			// Both puzzles share board 0 but differ in picture and background. Index 1 uses
			// Picture2 and Background2, and the output checks for that by finding
			// "Background2(Clone)".
			h.Puzzles = new[] {
				new CLASS_ImageAndBoardIndexs { ImageIndex = 0, BoardIndex = 0, BackgroundIndex = 0 },
				new CLASS_ImageAndBoardIndexs { ImageIndex = 1, BoardIndex = 0, BackgroundIndex = 1 } };
			h.Images = new Texture[] { Blank("Picture1", 600, 400), Blank("Picture2", 600, 400) };
			h.Boards = new[] { new CLASS_Puz_AlphaAndCordinates {
				TheAlpha = Blank("Board1Alpha", 600, 400), TheJson = new TextAsset(File.ReadAllText(Asset("Puzzles/Board1.json"))) } };
			h.Backgrounds = new[] { Host.Prefab("Background1"), Host.Prefab("Background2") };
			h.PiecePrefab = piecePrefab;
			// LoadPuzzle divides JSON pixels by this, so a 600 x 400 picture spans 3 x 2 units.
			// For example, a piece centred at pixel (150, 100) gets its goal at the handler plus
			// ((150 − 300)/200, (200 − 100)/200) = (−0.75, 0.5).
			h.PixelsPerUnit = 200;
		});

		Host.Frame();
		Console.WriteLine("frame {0}: selector shown: {1}, tiles {2}", Time.frameCount, selector.activeSelf, Names(selector));
		// A trigger picks the second tile.
		Add<opC_H_BroadCastTriggerId>(new GameObject("TapOnPuzzleTile2"), b => {
			b.BroadcastToGameObjects = new[] { selector };
			b.TriggerId = "PickPuzzle2";
			b.DestroyOnBroadcast = true;
		});
		while (pieces.transform.childCount == 0 && Time.frameCount < 10) Host.Frame();
		Console.WriteLine("frame {0}: trigger PickPuzzle2: selector shown: {1}, puzzle index {2}, background {3}",
			Time.frameCount, selector.activeSelf, puzzles.PuzzleIndex, GameObject.Find("Background2(Clone)") != null ? "Background2" : "none");
		Host.Frame();
		// A fixed list, so the references survive after the finished puzzle destroys its pieces.
		// The index i then stays the same piece in every line.
		List<ppP_PuzzlePiece> loaded = new List<ppP_PuzzlePiece>(pieces.GetComponentsInChildren<ppP_PuzzlePiece>());
		Console.WriteLine("{0} pieces loaded:", loaded.Count);
		for (int i = 0; i < loaded.Count; i++)
		{
			ppP_PuzzlePiece p = loaded[i];
			Material m = p.GetComponent<Renderer>().material;
			Console.WriteLine("  piece {0}: at {1}  goal {2}  size {3:0.00} x {4:0.00}  picture {5} crop offset {6} scale {7}", i,
				V(p.transform.position), V(p.GoalPosition), p.TheLocalScale.x, p.TheLocalScale.y, m.mainTexture.name, V(m.mainTextureOffset), V(m.mainTextureScale));
		}

		for (int i = 0; i < loaded.Count; i++)
		{
			ppP_PuzzlePiece p = loaded[i];
			// The finger lands on a part of the piece that no other loose piece covers and moves by the
			// piece's way to its goal, in ten steps.
			Vector3 grab = GrabPoint(p, loaded, camera);
			// The finger's path is the grab point shifted by the piece's way to its goal. If the
			// piece follows the finger one to one, its centre ends on GoalPosition.
			Vector3 from = camera.WorldToScreenPoint(grab), to = camera.WorldToScreenPoint(grab + p.GoalPosition - p.transform.position);
			Touch(from, TouchPhase.Began);
			// The first move goes only a tenth of the way, so the line below shows the piece just
			// after pickup.
			Touch(Vector3.Lerp(from, to, 0.1f), TouchPhase.Moved);
			Console.WriteLine("  piece {0} picked up by a finger at screen {1}: held at {2}, scale {3:0.00}", i, Px(from), V3(p.transform.position), p.transform.localScale.x / p.TheLocalScale.x);
			for (int s = 2; s <= 10; s++) Touch(Vector3.Lerp(from, to, s / 10f), TouchPhase.Moved);
			Touch(to, TouchPhase.Ended);
			// Ten frames without a touch give the released piece time to snap or animate back
			// before it is printed.
			Host.Frame(10);
			// A destroyed Unity object tests false. The last piece placed makes
			// CheckIfPuzzleFinished remove the puzzle, which destroys every piece, so that piece
			// prints the removal text.
			Console.WriteLine("  piece {0} in place: {1}, {2}", i, p.RightPosition, p ? "at " + V3(p.transform.position) + string.Format(", scale {0:0.00}", p.transform.localScale.x / p.TheLocalScale.x) : "the last one: the puzzle is removed");
		}
		Console.WriteLine("frame {0}: puzzle finished: pieces left {1}, background {2}, selector shown: {3}", Time.frameCount,
			pieces.transform.childCount, GameObject.Find("Background2(Clone)") != null ? "shown" : "removed", selector.activeSelf);
	}

	// A point of the piece, on screen, that no other loose piece covers (else its centre).
	static Vector3 GrabPoint(ppP_PuzzlePiece piece, List<ppP_PuzzlePiece> all, Camera camera)
	{
		Bounds b = piece.GetComponent<Collider>().bounds;
		// A 7 x 7 grid of interior points at eighths of the bounds, so edge points are skipped,
		// tried column by column from the bottom-left. The first point that is on screen and
		// outside every other loose piece's bounds wins. Pieces already in place never block.
		for (int i = 1; i < 8; i++)
			for (int j = 1; j < 8; j++)
			{
				Vector3 p = new Vector3(b.min.x + b.size.x * i / 8, b.min.y + b.size.y * j / 8, b.center.z);
				Vector3 s = camera.WorldToScreenPoint(p);
				// Strict limits also reject points on the screen's border.
				bool free = s.x > 0 && s.x < Screen.width && s.y > 0 && s.y < Screen.height;
				foreach (ppP_PuzzlePiece other in all)
				{
					Bounds o = other.GetComponent<Collider>().bounds;
					if (other != piece && !other.RightPosition && p.x >= o.min.x && p.x <= o.max.x && p.y >= o.min.y && p.y <= o.max.y) free = false;
				}
				if (free) return p;
			}
		return b.center;
	}

	// ---- Tile map: the setters fill the handler, which draws the level; the camera follows the player.

	static void TileMap()
	{
		new GameObject("ResolutionHandler", typeof(ResolutionHandler));
		// The file is read once and used twice: here to size the blank sheets, and as the setter's
		// TextAsset.
		string json = File.ReadAllText(Asset("TileMaps/TileMap.json"));

		// Prefabs: the level's root, a layer's root (its parallax speed comes from the JSON) and the
		// tile (its material cropped to its tile). Blank sheets sized to each tile set's tiles.
		GameObject layerPrefab = Host.Prefab("TileMapLayer");
		layerPrefab.AddComponent<opC_TM2_ParallaxLayer>();
		GameObject tilePrefab = Host.Prefab("Tile");
		tilePrefab.AddComponent<MeshRenderer>();
		tilePrefab.AddComponent<opC_TM2_TileMaterial>();
		CLASS_TM2_tileSet[] sets = JsonUtility.FromJson<CLASS_TM2_file>(json).tileSets;
		Material[] sheets = new Material[sets.Length];
		CLASS_TileSetPrefabReference[] references = new CLASS_TileSetPrefabReference[sets.Length];
		for (int i = 0; i < sets.Length; i++)
		{
			CLASS_TM2_tileSet s = sets[i];
			// A sheet is as large as its tile grid. For example, start 0, 8 tiles wide, 16-pixel
			// tiles and 1 pixel of spacing give 0 + 8 × 17 = 136 pixels. The spacing is counted
			// after the last tile too.
			sheets[i] = new Material { name = s.STRING_tileSetName, mainTexture = Blank(s.STRING_imgIdentifyer,
				s.pixelStartPosition.INTEGER_x + s.tileCount.INTEGER_tilesWide * (s.tilePixelSize.INTEGER_width + s.pixelSpaceBetweenTiles.INTEGER_x),
				s.pixelStartPosition.INTEGER_y + s.tileCount.INTEGER_tilesHigh * (s.tilePixelSize.INTEGER_height + s.pixelSpaceBetweenTiles.INTEGER_y)) };
			// Empty prefab lists, so each tile set falls back to DefaultTilePrefab. AirTileEmpty
			// is set, and the report counts drawn cells against data.map.Length.
			references[i] = new CLASS_TileSetPrefabReference { TileSetName = s.STRING_tileSetName, AirTileEmpty = true, PrefabReference = new CLASS_TM2_TilePrefab[0] };
		}

		GameObject level = new GameObject("Level");
		opC_TM2_TileMapHandeler map = Add<opC_TM2_TileMapHandeler>(new GameObject("TileMapHandler"), h => {
			h.DoLog = false;
			h.LevelParentGameObject = level;
			h.LevelRootPrefab = Host.Prefab("LevelRoot");
			h.TileMapLayerRootPrefab = layerPrefab;
			h.DefaultTilePrefab = tilePrefab;
		});
		GameObject setters = new GameObject("TileMapSetters");
		Add<opC_TM2_SetTileMapFileFromJsonFile>(setters, s => { s.DoLog = false; s.TileMapJson = new TextAsset(json); });
		Add<opC_TM2_SetVariables>(setters, s => { s.DoLog = false; s.PixelsPerUnit = 16; });
		Add<opC_TM2_SetLevelIndex>(setters, s => { s.DoLog = false; s.TheLevelIndex = 0; });
		Add<opC_TM2_SetTileSetMaterials>(setters, s => { s.DoLog = false; s.TileSetDefaultMaterialArray = sheets; });
		Add<opC_TM2_SetTileSetPrefabs>(setters, s => { s.DoLog = false; s.TileSetPrefabs = references; });
		Add<opC_TM2_ExecuteMySettersAndInit>(setters, s => { s.DoLog = false; s.InitOnStart = true; });

		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(4, -3, 0);
		Add<opC_TM2_SetGlobalPlayer>(player);
		GameObject aim = new GameObject("CameraAim");
		Add<opC_TM2_CameraAim>(aim);
		GameObject eye = new GameObject("Main Camera");
		// The setting is made before the camera's Awake, like every Add call.
		Camera camera = Add<Camera>(eye, c => c.orthographic = true);
		// The camera follows the aim object rather than the player.
		Add<opC_TM2_PixelPerfectCamera>(eye, c => { c.DoLog = false; c.FollowGameObject = aim; c.CameraZoom = 8; });
		GameObject background = new GameObject("Background");
		Add<opC_TM2_ParallaxLayer>(background, p => p.ParallaxSpeed = new Vector2(0.5f, 0.5f));

		Action report = () => {
			// New children go last, so the last child of Level is the root built most recently.
			// After NextLevel that is the new level even if the old root is still present.
			Transform root = level.transform.GetChild(level.transform.childCount - 1);
			CLASS_TM2_arrayOfLevel shown = map.TileMapFile.arrayOfLevels[map.LevelIndex];
			Console.WriteLine("level {0} \"{1}\" ({2} x {3} pixels): {4} layers", map.LevelIndex, shown.STRING_levelName,
				shown.levelPixelSize.INTEGER_width, shown.levelPixelSize.INTEGER_height, root.childCount);
			for (int i = 0; i < root.childCount; i++)
			{
				Transform layer = root.GetChild(i);
				// The level root's children are matched to arrayOfLayers by index. This assumes
				// they were built in the JSON's layer order.
				CLASS_TM2_Layer data = shown.arrayOfLayers[i];
				Console.WriteLine("  layer {0} \"{1}\": {2} of {3} cells drawn (air left out), parallax {4}, at {5}", i, data.STRING_layerName,
					layer.childCount, data.map.Length, V(layer.GetComponent<opC_TM2_ParallaxLayer>().ParallaxSpeed), V3(layer.position));
				// A layer with only air has no tiles, so there is no first tile to print.
				if (layer.childCount == 0) continue;
				Transform first = layer.GetChild(0);
				Material m = first.GetComponent<Renderer>().material;
				Console.WriteLine("    first tile at {0}, scale {1}, sheet {2} crop offset {3} scale {4}", V3(first.position), V(first.localScale),
					m.mainTexture.name, V(m.mainTextureOffset), V(m.mainTextureScale));
			}
			Console.WriteLine("  player at {0}, aim at {1}, camera at {2}, size {3:0.000}, view's top-left at pixel {4}, background layer at {5}",
				V(player.transform.position), V(aim.transform.position), V3(eye.transform.position), camera.orthographicSize,
				Px(opC_TM2_Global.CameraPixelPosition), V(background.transform.position));
		};

		Host.Frame(3);
		report();
		// The player reaches the level's exit, which goes to the next level.
		Console.WriteLine("NextLevel");
		// The exit does its work once it runs. The three frames below let the next level build
		// before the second report.
		new GameObject("LevelExit", typeof(opC_TM2_GoToNextLevel));
		Host.Frame(3);
		report();
	}

	// ---- Animals: a drag turns the camera parent; the bottom bar's buttons change the animal's motion.

	static void Animals()
	{
		new GameObject("ResolutionHandler", typeof(ResolutionHandler));
		new GameObject("TouchHandler", typeof(opC_To2_Handler));
		// The report reads Speed through GlobalVariables.MovingSceneryHandlerScript. Awake sets
		// that, so this object must exist before the first report.
		GameObject scenery = new GameObject("MovingScenery", typeof(MovingSceneryHandler));

		GameObject animal = new GameObject("Animal");
		Animation animation = animal.AddComponent<Animation>();
		string[] motions = { "Run", "Still", "SpecialOne", "SpecialTwo" };
		AnimationClip[] clips = new AnimationClip[4];
		for (int i = 0; i < 4; i++)
		{
			clips[i] = new AnimationClip { name = motions[i] };
			// Each clip is added under its motion's name, so it can be played by name.
			animation.AddClip(clips[i], motions[i]);
		}
		Add<PlayAnimation>(animal, p => {
			p.ClipOne = clips[0]; p.SpeedOne = 4;
			p.ClipTwo = clips[1]; p.SpeedTwo = 0;
			p.ClipThree = clips[2]; p.SpeedThree = 1;
			p.ClipFour = clips[3]; p.SpeedFour = 2;
		});

		// The bar's styles and its four motion image buttons: a tap on one instantiates the trigger
		// that sends its motion to the animal.
		string[] ids = { "One", "Two", "Three", "Four" }, styles = { "ImageButtonFive", "ImageButtonSix", "ImageButtonSeven", "ImageButtonEight" };
		List<GameObject> prefabs = new List<GameObject>();
		GameObject container = Ui("InvisibleContainerBottom", 0);
		Anchor(container, new Vector2(0.5f, 0));
		// The order matters only for lookup by name: the container, the row and column styles,
		// then for each motion its button and its image style.
		prefabs.Add(container);
		prefabs.Add(Ui("TopBottomRow", 0));
		prefabs.Add(Ui("TopBottomColumn", 0));
		for (int i = 0; i < 4; i++)
		{
			GameObject trigger = Host.Prefab("StartAnimation" + ids[i]);
			// The trigger is named "StartAnimationOne" through "StartAnimationFour", and that name
			// is also its TriggerId.
			string id = trigger.name;
			Add<opC_H_BroadCastTriggerId>(trigger, b => { b.BroadcastToGameObjects = new[] { animal }; b.TriggerId = id; b.DestroyOnBroadcast = true; });
			GameObject button = Ui("Motion" + ids[i] + "ImageButton", 0);
			// The button fills its parent. UiButtonInstantiateOnClick reacts when a touch ends
			// anywhere inside its RectTransform.
			Stretch(button);
			button.AddComponent<Image>();
			Add<UiButtonInstantiateOnClick>(button, b => b.TheGameObject = trigger);
			prefabs.Add(button);
			prefabs.Add(Ui(styles[i], 120));
		}
		GameObject canvas = MakeCanvas(prefabs.ToArray());
		GameObject bottom = Ui("UiBottom", 0, canvas.transform);
		Stretch(bottom);
		bottom.AddComponent<UiInteractiveAnimalsControlsBottom>();

		GameObject cameraParent = new GameObject("CameraParent");
		GameObject eye = Child("Main Camera", cameraParent);
		// The camera sits 1 unit up and 6 units back from its parent, so turning the parent swings
		// the camera around the parent's origin.
		eye.transform.localPosition = new Vector3(0, 1, -6);
		eye.AddComponent<Camera>();
		TouchRotate rotate = Add<TouchRotate>(new GameObject("TouchRotateHandler"), t => t.CameraParentGameObject = cameraParent);
		// An empty top name means this scene has no top bar. The bottom name is the container's
		// instanced name.
		Add<SetTouchRotateRect>(new GameObject("SetTouchRotateRect"), s => { s.TopContainerName = ""; s.BottomContainerName = "InvisibleContainerBottom(Clone)0"; });

		Action<string> report = when => Console.WriteLine("{0,-30} camera parent rotation {1}  clip {2}  scenery speed {3:0.0}  scenery z {4:0.00}",
			when, V3(cameraParent.transform.localEulerAngles), animation.playing, GlobalVariables.MovingSceneryHandlerScript.Speed, scenery.transform.position.z);

		Host.Frame();
		Console.WriteLine("drag area (from the top-left, above the bottom bar): " + rotate.TheTouchArea);
		report("start");
		// A finger drags right and up across the middle of the screen, 40 and 10 pixels a frame.
		for (int i = 0; i <= 10; i++) Touch(new Vector2(120 + 40 * i, 500 + 10 * i), i == 0 ? TouchPhase.Began : TouchPhase.Moved);
		report("after the drag");
		// The lift happens at the last drag point, (520, 600), so it adds no movement of its own.
		Touch(new Vector2(520, 600), TouchPhase.Ended);
		Host.Frame(20);
		report("after the easing");
		// Taps on the bar (640 pixels wide, four buttons 160 wide, 120 high, at the bottom).
		Tap(new Vector2(80, 60));
		Host.Frame(50);
		report("tap on motion one, 1 s later");
		Tap(new Vector2(560, 60));
		Host.Frame(50);
		report("tap on motion four, 1 s later");
	}

	// ---- The host's few helpers

	// A component as a scene holds it: its inspector values are set before its Awake.
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		// The component is added while the object is inactive, so its Awake waits until SetActive
		// below. The values set in between are already in place then. An object that was inactive
		// stays inactive, with Awake still pending.
		bool was = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(was);
		return c;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// The child keeps its world position, which is the origin for a new object.
		go.transform.SetParent(parent.transform);
		return go;
	}

	// This frame's touch of finger 1, then the frame.
	static void Touch(Vector2 at, TouchPhase phase)
	{
		// Every call runs exactly one frame with this single touch. Finger 1 keeps the same
		// identity across calls.
		Host.Touches(new Touch { fingerId = 1, position = at, phase = phase });
		Host.Frame();
	}

	static void Tap(Vector2 at)
	{
		// A tap takes two frames: Began, then Ended at the same point. The buttons react on the
		// Ended.
		Touch(at, TouchPhase.Began);
		Touch(at, TouchPhase.Ended);
	}

	static Camera OrthographicCamera()
	{
		GameObject go = new GameObject("Main Camera");
		// The camera sits in front of the objects at z = 0 and looks toward +z. Size 5 makes the
		// view 10 units high.
		go.transform.position = new Vector3(0, 0, -10);
		return Add<Camera>(go, c => { c.orthographic = true; c.orthographicSize = 5; });
	}

	// A UI object: a style prefab (no parent) or a child of parent; the height of a leaf.
	static GameObject Ui(string name, float height, Transform parent = null)
	{
		// Without a parent, the object is a style prefab found by its name. With a parent, it is a
		// plain child that keeps its local values.
		GameObject go = parent == null ? Host.Prefab(name) : new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		// The width stays 0 because UiHandler.Layout sets every width. A leaf keeps this height.
		go.AddComponent<RectTransform>().sizeDelta = new Vector2(0, height);
		return go;
	}

	static void Stretch(GameObject go)
	{
		RectTransform rt = go.GetComponent<RectTransform>();
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.one;
		// Anchors at both corners and a zero sizeDelta make the rect exactly cover its parent.
		rt.sizeDelta = Vector2.zero;
	}

	static void Anchor(GameObject go, Vector2 at)
	{
		RectTransform rt = go.GetComponent<RectTransform>();
		// Anchors and pivot share one point, for example (0.5, 1) for the top centre.
		rt.anchorMin = rt.anchorMax = rt.pivot = at;
	}

	// The canvas: spans the screen, builds the UI (UiHandler) from the style prefabs (by their names).
	static GameObject MakeCanvas(params GameObject[] styles)
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<RectTransform>();
		canvas.AddComponent<Canvas>();
		// The canvas reference is set before UiHandler's Awake.
		Add<UiHandler>(canvas, u => u.theCanvas = canvas);
		opC_Prefab[] prefabs = new opC_Prefab[styles.Length];
		// Each style becomes a one-object prefab entry keyed by its name. UiHandler.GetPrefab
		// returns the first entry whose name matches.
		for (int i = 0; i < styles.Length; i++) prefabs[i] = new opC_Prefab { TheName = styles[i].name, GameObjects = new[] { styles[i] } };
		Add<opC_PrefabHandler>(canvas, h => h.Prefabs = prefabs);
		return canvas;
	}

	// Blank placeholder art: only a size.
	static Texture2D Blank(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	// A data file under Assets/, found by walking up from the working directory.
	static string Asset(string path)
	{
		// The search walks up from the working directory to the first folder that contains Assets.
		// It throws when no folder up to the root has one.
		for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets", path);
		throw new FileNotFoundException("no Assets/ above the working directory", path);
	}

	static string Names(GameObject parent)
	{
		List<string> names = new List<string>();
		// Only direct children are listed, in their order under the parent.
		foreach (Transform t in parent.transform) names.Add(t.name);
		return string.Join(", ", names);
	}

	static string V(Vector2 v) { return string.Format("({0:0.00}, {1:0.00})", N(v.x), N(v.y)); }
	static string Px(Vector2 v) { return string.Format("({0:0}, {1:0})", v.x, v.y); }
	static string V3(Vector3 v) { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", N(v.x), N(v.y), N(v.z)); }
	/// <summary>
	/// Anything that small would print as 0.00 anyway, so zeroing it changes only the sign.
	/// </summary>
	static float N(float f) { return Math.Abs(f) < 0.005f ? 0 : f; } // no "-0.00"
}
