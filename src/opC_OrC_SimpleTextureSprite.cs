/*
 * Shows one rectangle of a texture atlas on this object's renderer and sizes the object from that
 * rectangle's pixel size. DrawTextureSprite turns the pixel rectangle into material tiling and
 * offset. It then converts the sprite size into world units through the orthographic camera and
 * the retina factor. Init, which is off on Awake and Start by default, sets the camera and may
 * draw once. With ContinuouslyUpdate set, Update redraws every frame after Init.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class opC_OrC_SimpleTextureSprite : MonoBehaviour
{
    public bool DoLog = true;

    public bool InitOnAwake = false;
    public bool InitOnStart = false;
    public bool ExecuteOnInit = true;
    private bool IsInitiated = false;

    public Camera TheOrtographicCamera = null;
    /// <summary>
    /// Atlas size and sprite rectangle in pixels, with SpriteOrigin measured from the atlas's
    /// top-left corner.
    /// </summary>
    public Vector2 TextureImageSize = new Vector2(1024, 1024);
    public Vector2 SpriteOrigin = new Vector2(0, 0);
    public Vector2 SpriteSize = new Vector2(16, 16);
    public float AtRetinaResolution = 2.0f;

    public bool ContinuouslyUpdate = false;
    //#############################################################################

    //MARK LOG
    public virtual void Log(object TheMessage)
    {
        if (DoLog == true) Debug.Log("ScriptName : " + TheMessage);
    }

    //#############################################################################

    //MARK AWAKE
    public virtual void Awake()
    {
        Log("Awake");

        if (InitOnAwake == true) Init();
    }
    //MARK START
    public virtual void Start()
    {
        Log("Start");
        if (InitOnStart == true) Init();
    }

    //#############################################################################

    //MARK INIT
    public virtual void Init()
    {
        Log("Init");

        IsInitiated = true;

        if (this.TheOrtographicCamera == false) this.TheOrtographicCamera = Camera.main;

        if (ExecuteOnInit == true) Execute();
    }
    //MARK EXECUTE
    public virtual void Execute()
    {
        if (IsInitiated == false) { return; }
        Log("Execute");

        DrawTextureSprite();
    }
    //MARK UPDATE
    public virtual void Update()
    {
        // Execute returns early until Init has run, so this only takes effect afterward.
        if (ContinuouslyUpdate == true) Execute();
    }

    //#############################################################################

    //MARK DrawTextureSprite
    public virtual void DrawTextureSprite()
    {
        var Resolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
        var orthographicSize = TheOrtographicCamera.orthographicSize;

        var PixelPerUnit = Resolution.y * 0.5f / orthographicSize;

        float TextureImageHeightInUnits = TextureImageSize.y / PixelPerUnit;

        var TextureOffset = new Vector2(0, 0);
        TextureOffset.x = SpriteOrigin.x / TextureImageSize.x;
        // Texture coordinates start at the bottom, so the top-based origin is flipped. Example: a
        // 1024 atlas with origin (0, 0) and size 16 gives an offset of (0, 1008 / 1024 ≈ 0.984)
        // and a scale of 16 / 1024 = 0.015625.
        TextureOffset.y = (TextureImageSize.y - SpriteOrigin.y - SpriteSize.y) / TextureImageSize.y;

        var TextureScale = Vector2.zero;
        TextureScale.x = SpriteSize.x / TextureImageSize.x;
        TextureScale.y = SpriteSize.y / TextureImageSize.y;

        var TheRenderer = GetComponent("Renderer") as Renderer;

        // Renderer.material gives this renderer its own material instance, so the tiling and
        // offset do not change other objects sharing the material.
        TheRenderer.material.mainTextureScale = TextureScale;
        TheRenderer.material.SetTextureOffset("_MainTex", TextureOffset);

        TextureScale = TextureScale * (GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint/AtRetinaResolution);

        var DesignedScale = new Vector3();
        // The atlas dimensions cancel out: x becomes SpriteSize.x / PixelPerUnit and y becomes
        // SpriteSize.y / PixelPerUnit, both times the retina ratio, e.g. 16 / 108 ≈ 0.148. The z
        // scale becomes the atlas height in units.
        DesignedScale = new Vector3(TextureScale.x * TextureImageSize.x / TextureImageSize.y, TextureScale.y, 1) * TextureImageHeightInUnits;

        var TheParent = transform.parent;
        // Detaching makes localScale a world scale. SetParent with true then keeps that world
        // scale under the original parent.
        transform.parent = null;
        transform.localScale = DesignedScale;
        transform.SetParent(TheParent, true);

    }

    //#############################################################################
}
