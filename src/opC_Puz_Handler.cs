using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Loads the puzzle Puzzles[PuzzleIndex]: its background, and one PiecePrefab per piece of its
/// board's JSON, with goal, size, start point and the picture cropped to the piece. When every
/// piece is in place, the puzzle is removed and the selector shown again.
/// </summary>
[Serializable]
public class opC_Puz_Handler : MonoBehaviour
{
	public bool DoLog;
	public int PuzzleIndex;
	public CLASS_ImageAndBoardIndexs[] Puzzles;
	public Texture[] Images;
	public CLASS_Puz_AlphaAndCordinates[] Boards;
	public GameObject[] Backgrounds;
	// Carries ppP_PuzzlePiece, a renderer and a BoxCollider.
	public GameObject PiecePrefab;
	public float PixelsPerUnit;
	GameObject TheBackground;
	List<ppP_PuzzlePiece> ThePieces;
	
	public opC_Puz_Handler() {
		this.PixelsPerUnit = 100;
		this.ThePieces = new List<ppP_PuzzlePiece>();
	}
	
	public virtual void Log(object TheMessage) {
		if (this.DoLog) {
			Debug.Log("opC_Puz_Handler : " + TheMessage);
		}
		return;
	}
	
	public virtual void Awake() {
		this.Log("Awake");
		// Registered on Awake so other scripts can reach it from their Awake or Start.
		opC_Puz_Global.opC_Puz_HandlerScript = this;
		return;
	}
	
	public virtual void LoadPuzzle() {
		this.Log("LoadPuzzle " + this.PuzzleIndex);
		this.RemovePuzzle();
		var ThePuzzle = this.Puzzles[this.PuzzleIndex];
		var TheImage = this.Images[ThePuzzle.ImageIndex];
		var TheBoard = this.Boards[ThePuzzle.BoardIndex];
		this.TheBackground = Instantiate<GameObject>(this.Backgrounds[ThePuzzle.BackgroundIndex]);
		var TheCordinates = JsonUtility.FromJson<CLASS_Puz_Cordinates>(TheBoard.TheJson.text);
		var ImageSize = TheCordinates.VECTOR2_imageSize;
		var TheCamera = Camera.main;
		{ var ThePieceDatas = TheCordinates.pieces;
		for (var i = 0; i < ThePieceDatas.Length; i++) { var ThePosition = ThePieceDatas[i].piecePosition;
			var ThePiece = Instantiate<GameObject>(this.PiecePrefab);
			var ThePieceScript = ThePiece.GetComponent<ppP_PuzzlePiece>();
			// MiddleOrCenter: the board's centre lies on the handler; JSON y grows downward.
			ThePieceScript.GoalPosition = (this.transform.position + (new Vector3(ThePosition.center.x - (ImageSize.x / 2), (ImageSize.y / 2) - ThePosition.center.y, 0) / this.PixelsPerUnit));
			ThePieceScript.TheLocalScale = (new Vector3(ThePosition.width, ThePosition.height, 1) / this.PixelsPerUnit);
			// A random screen point brought onto the goal's z plane: somewhere in the camera's view.
			var TheRay = TheCamera.ScreenPointToRay(new Vector3(UnityEngine.Random.Range(0f, (float)Screen.width), UnityEngine.Random.Range(0f, (float)Screen.height), 0));
			var ThePlane = new Plane(Vector3.forward, ThePieceScript.GoalPosition);
			float TheDistance = 0;
			ThePlane.Raycast(TheRay, out TheDistance);
			ThePieceScript.StartPosition = TheRay.GetPoint(TheDistance);
			var TheMaterial = ThePiece.GetComponent<Renderer>().material;
			TheMaterial.mainTexture = TheImage;
			TheMaterial.SetTexture("_AlphaTex", TheBoard.TheAlpha);
			// Texture offsets count from the bottom-left, the JSON's top from the top.
			TheMaterial.mainTextureScale = new Vector2(ThePosition.width / ImageSize.x, ThePosition.height / ImageSize.y);
			TheMaterial.mainTextureOffset = new Vector2(ThePosition.left / ImageSize.x, ((ImageSize.y - ThePosition.top) - ThePosition.height) / ImageSize.y);
			this.ThePieces.Add(ThePieceScript);
		} }
		return;
	}
	
	/// <summary>
	/// Called by a piece that has just been placed: does nothing while any piece is still loose.
	/// </summary>
	public virtual void CheckIfPuzzleFinished() {
		for (var i = 0; i < this.ThePieces.Count; i++) {
			if (!this.ThePieces[i].RightPosition) {
				return;
			}
		}
		this.Log("PuzzleFinished");
		this.RemovePuzzle();
		opC_Sel_Global.opC_Sel_HandlerScript.EnableSelector();
		return;
	}
	
	public virtual void RemovePuzzle() {
		for (var i = 0; i < this.ThePieces.Count; i++) {
			Destroy(this.ThePieces[i].gameObject);
		}
		this.ThePieces.Clear();
		if (this.TheBackground) {
			Destroy(this.TheBackground);
		}
		return;
	}
	
}
