/*
 * Sets up a pixel-perfect 2D rendering scheme around the static fields of A2dGraphicsVariables.
 * A2dSettingsHandeler, PixelPerfectCamera, SpriteHandeler and SpriteSheetHandeler write those
 * fields in Awake. PixelPerfectTextMesh reads them in Start, relying on those Awakes having run.
 * The camera sizes its orthographic view so one sprite pixel covers CameraPixelZoom screen pixels,
 * and keeps the view's top-left corner at a pixel offset from the world origin. AAADefaultScript
 * is a template for the Awake/Start/Init/Execute lifecycle used by the handler scripts.
 */
using System;
using UnityEngine;


/// <summary>
/// Init runs from Awake by default, from Start if InitOnStart is set, or from both when both flags
/// are on, which runs Execute twice. Execute does nothing until Init has set IsInitiated.
/// </summary>
[Serializable]
public class AAADefaultScript : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	bool IsInitiated;
	
	public AAADefaultScript() {
		this.InitOnAwake = true;
		this.ExecuteOnInit = true;
	}
	
	public virtual void Log(object TheMessage) {
		if (this.DoLog) {
			Debug.Log("ScriptName : " + TheMessage);
		}
		return;
	}
	
	public virtual void Awake() {
		this.Log("Awake");
		if (this.InitOnAwake) {
			this.Init();
		}
		return;
	}
	
	public virtual void Start() {
		this.Log("Start");
		if (this.InitOnStart) {
			this.Init();
		}
		return;
	}
	
	public virtual void Init() {
		this.Log("Init");
		this.IsInitiated = true;
		if (this.ExecuteOnInit) {
			this.Execute();
		}
		return;
	}
	
	public virtual void Execute() {
		if (!this.IsInitiated) {
			return;
		}
		this.Log("Execute");
		return;
	}
}


[Serializable]
public class PixelPerfectCamera : MonoBehaviour
{
	public int CameraPositionTop;
	public int CameraPositionLeft;
	public int CameraPositionZ;
	public int CameraPixelZoom;
	public int CameraPixelsPerUnit;
	bool ConstrainMovement;
	
	public PixelPerfectCamera() {
		this.CameraPositionZ = -10;
		this.CameraPixelZoom = 2;
		this.CameraPixelsPerUnit = 64;
		this.ConstrainMovement = true;
	}
	
	public virtual void Awake() {
		A2dGraphicsVariables.PixelsPerUnit = this.CameraPixelsPerUnit;
		// Simplifies to Screen.height / (2 × PixelsPerUnit × CameraPixelZoom): a 640-pixel-high
		// screen with 64 and 2 gives a half-height of 2.5 units, so one unit spans 128 screen
		// pixels.
		this.GetComponent<Camera>().orthographicSize = ((Screen.width * 1f) / ((((((Screen.width * 1f) / Screen.height) * 1f) * 2) * A2dGraphicsVariables.PixelsPerUnit) * this.CameraPixelZoom));
		this.PositionCamera();
		return;
	}
	
	public virtual void Update() {
		this.PositionCamera();
		return;
	}
	
	public virtual void PositionCamera() {
		A2dGraphicsVariables.CameraPixelPosition = new Vector2(this.CameraPositionLeft, this.CameraPositionTop);
		// Offsets by half the view size so the view's top-left corner sits at the origin: a
		// 960×640 screen with 64 and 2 puts the camera at (3.75, -2.5). CameraPositionLeft and
		// CameraPositionTop then shift it right and down by 1/PixelsPerUnit unit per step.
		var TheNewPosition = new Vector3((((Screen.width * 1f) / (A2dGraphicsVariables.PixelsPerUnit * this.CameraPixelZoom)) * 0.5f) + (1 / (A2dGraphicsVariables.PixelsPerUnit * 1f) * this.CameraPositionLeft), -(((Screen.height * 1f) / (A2dGraphicsVariables.PixelsPerUnit * this.CameraPixelZoom)) * 0.5f) + (1 / (A2dGraphicsVariables.PixelsPerUnit * 1f) * -this.CameraPositionTop), this.CameraPositionZ);
		this.transform.position = TheNewPosition;
		return;
	}
}


[Serializable]
public class SpriteSheet
{
	public Material SheetMaterial;
	public int SheetImageWidth;
	public int SheetImageHeight;
	public String Id;
}


[Serializable]
public class SpriteGraphic
{
	public String GlobalSpriteSheetId;
	public Rect SpriteRect;
	public String Id;
}


[Serializable]
public class SpriteFormat
{
	public bool UseSpriteHandeler;
	public String SpriteHandelerId;
	public float PixelsPerPoint;
	public SpriteGraphic SpriteGraphic;
	
	public SpriteFormat() {
		this.UseSpriteHandeler = true;
		this.PixelsPerPoint = 2f;
	}
}


/// <summary>
/// Shared graphics settings written by the handler scripts; being static, they persist across scene
/// loads until overwritten.
/// </summary>
[Serializable]
public class A2dGraphicsVariables : MonoBehaviour
{
	[NonSerialized()]
	public static ScreenFormat ScreenFormat;
	[NonSerialized()]
	public static float PixelsPerPoint;
	[NonSerialized()]
	public static bool OrientationIsLandscape;
	[NonSerialized()]
	public static float PixelMultiplyer;
	[NonSerialized()]
	public static int PixelsPerUnit;
	[NonSerialized()]
	public static Vector2 CameraPixelPosition;
	[NonSerialized()]
	public static SpriteSheet[] SpriteSheets;
	[NonSerialized()]
	public static SpriteGraphic[] SpriteGraphics;
}


[Serializable]
public class PixelPerfectTextMesh : MonoBehaviour
{
	float BaseCharacterPixelHeight;
	float BaseCharacterMeshHeight;
	float TextMeshPixelsPerUnit;
	public float PixelsPerPoint;
	
	public PixelPerfectTextMesh() {
		this.BaseCharacterPixelHeight = 14;
		this.BaseCharacterMeshHeight = 1.4f;
		this.TextMeshPixelsPerUnit = 10;
		this.PixelsPerPoint = 2;
	}
	
	public virtual void Start() {
		var TheTextMesh = ((TextMesh)this.GetComponent(typeof(TextMesh)));
		// With the 10/64 base, equal PixelsPerPoint values and a PixelMultiplyer of 0.5 this gives
		// 0.15625 × 1 × 0.5 = 0.078125; doubling the global PixelsPerPoint doubles it.
		TheTextMesh.characterSize = ((((this.TextMeshPixelsPerUnit / 64) * (A2dGraphicsVariables.PixelsPerPoint / this.PixelsPerPoint)) * A2dGraphicsVariables.PixelMultiplyer));
		return;
	}
	
	public virtual void Update() {
		return;
	}
}


[Serializable]
public class A2dSettingsHandeler : MonoBehaviour
{
	public int FrameRate;
	public ScreenFormat ScreenFormat;
	public bool OrientationIsLandscape;
	public float PixelMultiplyer;
	public bool ReversePixelMultiplyer;
	
	public A2dSettingsHandeler() {
		this.FrameRate = 60;
		this.OrientationIsLandscape = true;
		this.PixelMultiplyer = 2;
		this.ReversePixelMultiplyer = true;
	}
	
	public virtual void Awake() {
		Application.targetFrameRate = this.FrameRate;
		A2dGraphicsVariables.ScreenFormat = this.ScreenFormat;
		{ var TheScreenFormat = this.ScreenFormat;
		// Screen formats not named here leave the previous PixelsPerPoint in place.
		if (TheScreenFormat == ScreenFormat.Default1x || TheScreenFormat == ScreenFormat.iPhone3G) {
			A2dGraphicsVariables.PixelsPerPoint = 1;
		}
		else if (TheScreenFormat == ScreenFormat.Deafult2x || TheScreenFormat == ScreenFormat.iPhone4 || TheScreenFormat == ScreenFormat.iPhone5 || TheScreenFormat == ScreenFormat.iPhone6) {
			A2dGraphicsVariables.PixelsPerPoint = 2;
		}
		else if (TheScreenFormat == ScreenFormat.Default3x || TheScreenFormat == ScreenFormat.iPhone6Plus) {
			A2dGraphicsVariables.PixelsPerPoint = 3;
		} }
		A2dGraphicsVariables.OrientationIsLandscape = this.OrientationIsLandscape;
		// With ReversePixelMultiplyer set, the default 2 becomes 0.5.
		A2dGraphicsVariables.PixelMultiplyer = ((this.ReversePixelMultiplyer) ? ((1f / this.PixelMultiplyer)) : (this.PixelMultiplyer));
		return;
	}
}


[Serializable]
public class SpriteHandeler : MonoBehaviour
{
	public SpriteGraphic[] SpriteGraphics;
	
	public SpriteHandeler() {
	}
	
	public virtual void Awake() {
		// Appends this component's graphics to whatever the static array already holds, so several
		// handlers combine; because the static outlives the scene, each reload appends the entries
		// again.
		var NewSpriteGraphicArray = new UnityScript.Lang.Array();
		if (null != A2dGraphicsVariables.SpriteGraphics) {
			NewSpriteGraphicArray = new UnityScript.Lang.Array((System.Collections.IEnumerable)A2dGraphicsVariables.SpriteGraphics);
		}
		foreach (SpriteGraphic TheSpriteGraphic in this.SpriteGraphics) {
			NewSpriteGraphicArray.Push(TheSpriteGraphic);
		}
		A2dGraphicsVariables.SpriteGraphics = ( NewSpriteGraphicArray.ToBuiltin(typeof(SpriteGraphic)) as SpriteGraphic[] );
		return;
	}
}


[Serializable]
public class SpriteSheetHandeler : MonoBehaviour
{
	public SpriteSheet[] SpriteSheets;
	
	public SpriteSheetHandeler() {
	}
	
	public virtual void Awake() {
		// Same accumulation as SpriteHandeler, for sprite sheets.
		var NewSpriteSheetArray = new UnityScript.Lang.Array();
		if (null != A2dGraphicsVariables.SpriteSheets) {
			NewSpriteSheetArray = new UnityScript.Lang.Array((System.Collections.IEnumerable)A2dGraphicsVariables.SpriteSheets);
		}
		foreach (SpriteSheet TheSpriteSheet in this.SpriteSheets) {
			NewSpriteSheetArray.Push(TheSpriteSheet);
		}
		A2dGraphicsVariables.SpriteSheets = ( NewSpriteSheetArray.ToBuiltin(typeof(SpriteSheet)) as SpriteSheet[] );
		return;
	}
}
