/*
 * Plays Board1 by touch. Build loads four pieces at half start scale and moves their starts to
 * fixed points. Touch turns a world point into a screen touch and runs one frame, and Carry drags
 * a piece in eight steps. Probe records every trigger id its piece gets. The tests cover pickup,
 * lift and growth while dragging, snapping near the goal, and placed pieces ignoring touches. They
 * also cover the last piece bringing the selector back, swoosh-back only with DoAnimateBack,
 * off-piece touches, a vanished finger and a separate draggable object.
 */
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class J14_PuzzlePlay : EngineTest
{
	/// <summary>
	/// Registers itself in All at Awake, in creation order, and logs every id sent to its
	/// GameObject through SendMessage.
	/// </summary>
	public class Probe : MonoBehaviour
	{
		public static List<Probe> All = new List<Probe>();
		public List<string> Ids = new List<string>();
		public ppP_PuzzlePiece P { get { return GetComponent<ppP_PuzzlePiece>(); } }
		void Awake() { All.Add(this); }
		void TriggerIdFromSendMessage(string id) { Ids.Add(id); }
	}

	Camera cam;
	GameObject selector;

	// Board1's four 300 x 200 pieces, goals at (±1.5, ±1); starts set apart at (±3.5, ±8).
	void Build()
	{
		Probe.All.Clear();
		GameObject c = new GameObject("Camera");
		cam = Add<Camera>(c, k => { k.orthographic = true; k.orthographicSize = 10; });
		c.transform.position = new Vector3(0, 0, -10);
		new GameObject("Touch", typeof(opC_To2_Handler));
		GameObject piece = Host.Prefab("Piece");
		// With StartScaleFactor 0.5 the 3-wide piece starts 1.5 wide, as asserted later.
		piece.AddComponent<ppP_PuzzlePiece>().StartScaleFactor = 0.5f;
		piece.AddComponent<MeshRenderer>(); piece.AddComponent<BoxCollider>(); piece.AddComponent<Probe>();
		string json = File.ReadAllText(Root("Assets/Puzzles/Board1.json"));
		opC_Puz_Handler puz = Add<opC_Puz_Handler>(new GameObject("Puzzle"), p => {
			p.Puzzles = new[] { new CLASS_ImageAndBoardIndexs() };
			p.Images = new Texture[] { new Texture2D(600, 400) };
			p.Boards = new[] { new CLASS_Puz_AlphaAndCordinates { TheAlpha = new Texture2D(600, 400), TheJson = new TextAsset(json) } };
			p.Backgrounds = new[] { Host.Prefab("Bg") };
			p.PiecePrefab = piece; });
		selector = new GameObject("Selector");
		// The selector starts hidden, so placing the last piece can be seen to bring it back.
		selector.SetActive(false);
		Add<opC_Sel_Handler>(new GameObject("Sel"), s => s.TheSelector = selector);
		puz.LoadPuzzle();
		// i = 0 goes to (-3.5, 8), 1 to (3.5, 8), 2 to (-3.5, -8) and 3 to (3.5, -8), set before
		// the first frame runs.
		for (int i = 0; i < 4; i++) Probe.All[i].P.StartPosition = new Vector3(i % 2 == 0 ? -3.5f : 3.5f, i < 2 ? 8 : -8, 0);
		Host.Frame();
	}

	void Touch(Vector3 world, TouchPhase phase)
	{
		Vector3 s = cam.WorldToScreenPoint(world);
		Host.Touches(Finger(1, s.x, s.y, phase));
		Host.Frame();
	}

	// Picks the piece up at its place, drags it in steps to `to` and lifts the finger there.
	void Carry(Probe p, Vector3 to)
	{
		Vector3 from = p.transform.position;
		Touch(from, TouchPhase.Began);
		// Move i lands at i/8 of the way, so the eighth move already reaches `to` before Ended.
		for (int i = 1; i <= 8; i++) Touch(from + (to - from) * i / 8f, TouchPhase.Moved);
		Touch(to, TouchPhase.Ended);
	}

	[Fact]
	public void FingerCarriesEachPieceToItsGoalAndTheLastBringsTheSelectorBack()
	{
		Build();
		Probe p = Probe.All[0];
		Touch(new Vector3(-3.5f, 8, 0), TouchPhase.Began);
		Assert.Equal(new[] { "PuzzlePieceActivate" }, p.Ids);
		Assert.Equal(1.5f, p.transform.localScale.x, 3);
		Touch(new Vector3(-3, 6, 0), TouchPhase.Moved);
		// A dragged piece follows the finger at z -6 and grows past its start scale.
		Assert.Equal(new Vector3(-3, 6, -6), p.transform.position);
		Assert.True(p.transform.localScale.x > 1.5f);
		// (-1.5, 3) is 2 units above the goal (-1.5, 1) yet counts as in place, so the snap
		// reaches at least that far.
		Touch(new Vector3(-1.5f, 3, 0), TouchPhase.Moved);
		Assert.True(p.P.RightPosition);
		Assert.Equal("PuzzlePieceInPlace", p.Ids[1]);
		Touch(new Vector3(-1.5f, 3, 0), TouchPhase.Ended);
		// After release, 60 frames let the piece settle exactly on its goal at the full 3 x 2
		// scale.
		Host.Frame(60);
		Assert.Equal(new Vector3(-1.5f, 1, 0), p.transform.position);
		Assert.Equal(new Vector3(3, 2, 0.01f), p.transform.localScale);
		// A placed piece neither moves nor sends new ids when touched again.
		Touch(new Vector3(-1.5f, 1, 0), TouchPhase.Began);
		Touch(new Vector3(0, 5, 0), TouchPhase.Moved);
		Assert.Equal(new Vector3(-1.5f, 1, 0), p.transform.position);
		Assert.Equal(2, p.Ids.Count);
		for (int i = 1; i < 4; i++)
		{
			Assert.False(selector.activeSelf);
			ppP_PuzzlePiece q = Probe.All[i].P;
			Carry(Probe.All[i], q.GoalPosition);
			Assert.True(q.RightPosition);
		}
		Assert.True(selector.activeSelf);
		// The last placement must also destroy the pieces and the background.
		Assert.True(p == null && GameObject.Find("Bg(Clone)") == null);
		NoErrors();
	}

	[Fact]
	public void FarReleaseSwooshesBackOnlyWithDoAnimateBackAndOffPieceTouchPicksNothing()
	{
		Build();
		Probe back = Probe.All[0], stay = Probe.All[1];
		back.P.DoAnimateBack = true;
		// A touch at the origin hits no piece, so dragging it sends no ids.
		Touch(Vector3.zero, TouchPhase.Began);
		Touch(new Vector3(3, 5, 0), TouchPhase.Moved);
		Assert.All(Probe.All, q => Assert.Empty(q.Ids));
		// Both drops at y 5 are far from the goals; only the piece with DoAnimateBack returns to
		// its start scale and position, with a "PuzzlePieceSwooshBack" id.
		Carry(back, new Vector3(0, 5, 0));
		Carry(stay, new Vector3(2, 5, 0));
		Host.Frame(60);
		Assert.Equal(new Vector3(-3.5f, 8, 0), back.transform.position);
		Assert.Equal(1.5f, back.transform.localScale.x, 3);
		Assert.Equal(new[] { "PuzzlePieceActivate", "PuzzlePieceSwooshBack" }, back.Ids);
		Assert.Equal(new Vector3(2, 5, 0), stay.transform.position);
		Assert.Equal(new[] { "PuzzlePieceActivate" }, stay.Ids);
		Assert.False(back.P.RightPosition || stay.P.RightPosition);
		// A swooshed-back piece can be picked up again, sending a fresh activate id.
		Carry(back, new Vector3(-3, 6, 0));
		Assert.Equal("PuzzlePieceActivate", back.Ids[2]);
		Assert.False(selector.activeSelf);
		NoErrors();
	}

	[Fact]
	public void VanishedFingerReleasesPieceAndSeparateDraggableSwooshesBack()
	{
		Build();
		Probe lost = Probe.All[2];
		Touch(lost.transform.position, TouchPhase.Began);
		Touch(new Vector3(-2, -5, 0), TouchPhase.Moved);
		Host.Frame(3); // the finger is gone from the touch list, with no Ended
		// With no Ended, the piece stays where the last move left it.
		Assert.Equal(new Vector3(-2, -5, 0), lost.transform.position);

		GameObject own = new GameObject("Own"), drag = new GameObject("Drag", typeof(BoxCollider));
		// Own has no collider; the touch lands on drag's BoxCollider, and only drag must travel
		// and swoosh back to StartPosition.
		Add<ppP_PuzzlePiece>(own, q => { q.DraggableGameObject = drag; q.DoAnimateBack = true; q.TheLocalScale = Vector3.one; q.StartPosition = new Vector3(4, -4, 0); });
		Host.Frame();
		Touch(new Vector3(4, -4, 0), TouchPhase.Began);
		Touch(new Vector3(0, -6, 0), TouchPhase.Moved);
		Touch(new Vector3(0, -6, 0), TouchPhase.Ended);
		Host.Frame(60);
		Assert.Equal(new Vector3(4, -4, 0), drag.transform.position);
		// The component's own object never moves.
		Assert.Equal(Vector3.zero, own.transform.position);
		NoErrors();
	}
}
