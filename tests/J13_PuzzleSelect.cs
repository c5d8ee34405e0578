/*
 * Follows the path from a selector tile to a loaded puzzle. A PuzzleSelectorTile that gets its
 * trigger id sets the puzzle index and spawns a GoToPuzzle prefab. On the next frame that prefab
 * hides the selector, removes itself and loads the background and the four Board1 pieces. Probe
 * records each piece as it wakes so the test can reach the clones. The second test checks that a
 * non-matching id does nothing and that a second load destroys the first pieces and background.
 */
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class J13_PuzzleSelect : EngineTest
{
	/// <summary>
	/// All is static and fills in wake order, so Build clears it before each test.
	/// </summary>
	public class Probe : MonoBehaviour { public static List<ppP_PuzzlePiece> All = new List<ppP_PuzzlePiece>(); void Awake() { All.Add(GetComponent<ppP_PuzzlePiece>()); } }

	opC_Puz_Handler puz;
	GameObject selector;
	/// <summary>
	/// images[0] and images[1] are puzzle pictures; images[2] serves as the board's alpha texture.
	/// </summary>
	readonly Texture[] images = { new Texture2D(600, 400), new Texture2D(600, 400), new Texture2D(600, 400) };

	void Build()
	{
		Probe.All.Clear();
		GameObject cam = new GameObject("Camera");
		Add<Camera>(cam, c => { c.orthographic = true; c.orthographicSize = 5; });
		cam.transform.position = new Vector3(0, 0, -10);
		new GameObject("Touch", typeof(opC_To2_Handler));
		GameObject piece = Host.Prefab("Piece");
		piece.AddComponent<ppP_PuzzlePiece>(); piece.AddComponent<MeshRenderer>(); piece.AddComponent<BoxCollider>(); piece.AddComponent<Probe>();
		GameObject go = Host.Prefab("Go");
		go.AddComponent<GoToPuzzle>();
		GameObject h = new GameObject("Puzzle");
		// The handler sits at x = 1, which shifts every goal by one unit.
		h.transform.position = new Vector3(1, 0, 0);
		puz = Add<opC_Puz_Handler>(h, p => {
			// The second puzzle uses image 1, so selecting index 1 must put images[1] on the
			// pieces.
			p.Puzzles = new[] { new CLASS_ImageAndBoardIndexs(), new CLASS_ImageAndBoardIndexs { ImageIndex = 1 } };
			p.Images = images;
			p.Boards = new[] { new CLASS_Puz_AlphaAndCordinates { TheAlpha = images[2], TheJson = new TextAsset(File.ReadAllText(Root("Assets/Puzzles/Board1.json"))) } };
			p.Backgrounds = new[] { Host.Prefab("Bg") };
			p.PiecePrefab = piece; });
		selector = new GameObject("Selector");
		Add<PuzzleSelectorTile>(selector, t => { t.ExecuteOnInit = false; t.TriggerIds = new[] { "Tile1" }; t.TheIndex = 1; t.InstantiateOnTap = go; });
		Add<opC_Sel_Handler>(new GameObject("Sel"), s => s.TheSelector = selector);
		Host.Frame();
	}

	[Fact]
	public void TileSetsIndexAndGoToPuzzleHidesSelectorAndLoadsPieces()
	{
		Build();
		selector.SendMessage("TriggerIdFromSendMessage", "Tile1");
		Assert.Equal(1, puz.PuzzleIndex);
		Assert.NotNull(GameObject.Find("Go(Clone)"));
		// The selector is still active until GoToPuzzle acts on the next frame.
		Assert.True(selector.activeSelf);
		Host.Frame();
		Assert.False(selector.activeSelf);
		Assert.Null(GameObject.Find("Go(Clone)"));
		Assert.NotNull(GameObject.Find("Bg(Clone)"));
		Assert.Equal(4, Probe.All.Count);
		Host.Frame();
		ppP_PuzzlePiece p = Probe.All[2]; // center (150, 300), 300 x 200, of 600 x 400
		// Traced at 100 pixels per unit: x is (150 - 300) / 100 = -1.5 plus the handler's x of 1;
		// y 300 is 100 px below the image centre 200, giving -1.
		Assert.Equal(new Vector3(1 - 1.5f, -1, 0), p.GoalPosition);
		// A 300 x 200 px piece scales to 3 x 2 units, with depth 0.01.
		Assert.Equal(new Vector3(3, 2, 0.01f), p.transform.localScale);
		Assert.Equal(p.StartPosition, p.transform.position);
		Material m = p.GetComponent<Renderer>().material;
		Assert.Same(images[1], m.mainTexture);
		Assert.Same(images[2], m.GetTexture("_AlphaTex"));
		// Each piece spans half the image each way, so UV scale is 0.5; piece 2 uses offset (0, 0)
		// and piece 1 offset (0.5, 0.5).
		Assert.Equal(new Vector2(0.5f, 0.5f), m.mainTextureScale);
		Assert.Equal(new Vector2(0, 0), m.mainTextureOffset);
		Assert.Equal(new Vector2(0.5f, 0.5f), Probe.All[1].GetComponent<Renderer>().material.mainTextureOffset);
		foreach (ppP_PuzzlePiece q in Probe.All)
		{
			Assert.Equal(0, q.StartPosition.z);
			// Starts must fall inside the camera view: half-height 5 from orthographicSize,
			// half-width 5 * 640 / 1136, about 2.817.
			Assert.InRange(q.StartPosition.x, -5f * 640 / 1136, 5f * 640 / 1136);
			Assert.InRange(q.StartPosition.y, -5f, 5f);
		}
		NoErrors();
	}

	[Fact]
	public void OtherIdDoesNothingAndReloadReplacesThePuzzle()
	{
		Build();
		selector.SendMessage("TriggerIdFromSendMessage", "Tile2");
		Host.Frame(2);
		Assert.Equal(0, puz.PuzzleIndex);
		Assert.True(selector.activeSelf);
		Assert.Empty(Probe.All);
		// LoadPuzzle can be called directly, with no tile involved.
		puz.LoadPuzzle();
		List<ppP_PuzzlePiece> first = new List<ppP_PuzzlePiece>(Probe.All);
		GameObject bg = GameObject.Find("Bg(Clone)");
		puz.LoadPuzzle();
		Host.Frame();
		Assert.Equal(8, Probe.All.Count);
		// Compared with == so that destroyed objects count as null.
		Assert.All(first, q => Assert.True(q == null));
		Assert.All(Probe.All.GetRange(4, 4), q => Assert.False(q == null));
		Assert.True(bg == null);
		Assert.NotNull(GameObject.Find("Bg(Clone)"));
		NoErrors();
	}
}
