/*
 * Animates a sprite sheet on the renderer's material. Update turns time since Init into a frame
 * index, and when the index changes, DrawTextureSprite sets the material's texture scale and
 * offset to that frame's rectangle. It also scales the object so the frame keeps a fixed pixel
 * size under an orthographic camera.
 */
using UnityEngine;

[System.Serializable]
public class opC_OrC_AnimatedTextureSprite : MonoBehaviour
	{
		
		public bool DoLog=true;


		public bool InitOnAwake;
		public bool InitOnStart;
		
		// --------------
		
		public bool ExecuteOnInit=true;
		
		private bool IsInitiated;



		public Camera TheOrtographicCamera;


		public Vector2 TextureImageSize=new Vector2(1024,1024);

		public int FrameIndex;
		public Rect[] SpriteFrameRect;
		
		public float AtRetinaResolution=2f;

		
		
		
		
		public float TimeFactor;
		public bool ContinuouslyUpdate;
		public float StartTime;
		public bool PlayOnceAndDestroy;
		
		
		public virtual void  Log( object TheMessage)
		{

			
			if (DoLog) {
				Debug.Log("ScriptName"+" : "+ TheMessage);
			}
			
		}
		

		
		// Use this for initialization
		void  Awake () 
		{
			Log ("Awake");

			if (InitOnAwake) {
				this.Init ();
			}
		}
		
		// Use this for initialization
		void  Start () 
		{

			Log ("Start");

			if (InitOnStart) {
				this.Init ();
			}
		}
		
		
		public virtual void  Init () 
		{

			
			Log ("Init");
			
			IsInitiated=true;
			
			
			StartTime=Time.time;
			
			if (!TheOrtographicCamera) {
				TheOrtographicCamera=Camera.main;
			}
			
			
			
			if (ExecuteOnInit) {
				Execute ();
			}
			
		}
		
		
		public virtual void  Execute () 
		{
			
			
			if (!IsInitiated) {
				return;
			}
			
			
			
			
			Log ("Execute");
			
			DrawTextureSprite ();
			

		}
		
		
		
		
		
		// Update is called once per frame
		void Update () 
		{
			
			// Example: TimeFactor 12 and 0.5 s elapsed give 6 frames; with 4 rects FrameIndex
			// becomes 2, and PlayOnceAndDestroy removes the object once 4 frames have passed.
			float TheElapsedFrames= Mathf.Floor((Time.time-StartTime)*TimeFactor);
			
			if(PlayOnceAndDestroy && TheElapsedFrames>=SpriteFrameRect.Length){
				Destroy(this.gameObject);
				
			}else if(FrameIndex!=TheElapsedFrames%SpriteFrameRect.Length){
				FrameIndex=(int)(TheElapsedFrames%SpriteFrameRect.Length);
				Execute();
				
			}else if(ContinuouslyUpdate){
				Execute();
			}
			
		}
		
		
		
		
		
		public virtual void DrawTextureSprite()
		{
			
			Vector2 CurrentResolution=GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
			
			
			float TheOrthographicSize=TheOrtographicCamera.orthographicSize;
			// Half the screen height over the orthographic size gives pixels per unit: 1536 px and
			// size 5 give 153.6, so a 1024 px texture is about 6.67 units tall.
			float ThePixelPerUnit=CurrentResolution.y*0.5f/TheOrthographicSize;
			float TheTextureHeightInUnits=TextureImageSize.y/ThePixelPerUnit;
			
			
			
			
			Vector2 offset = new Vector2(0, 0);
			
			offset.x= SpriteFrameRect[FrameIndex].x/TextureImageSize.x;
			// Rects count y from the image top while texture offsets start at the bottom, so y is
			// flipped: y 0 and height 256 in a 1024 image give 0.75.
			offset.y=  (TextureImageSize.y-SpriteFrameRect[FrameIndex].y-SpriteFrameRect[FrameIndex].height)/TextureImageSize.y;
			
			Vector2 TheTextureScale=Vector2.zero;
			TheTextureScale.x=SpriteFrameRect[FrameIndex].width/TextureImageSize.x;
			TheTextureScale.y=SpriteFrameRect[FrameIndex].height/TextureImageSize.y;
			
			
			
			Renderer renderer = GetComponent("Renderer") as Renderer;
			renderer.material.mainTextureScale = TheTextureScale;
			renderer.material.SetTextureOffset ("_MainTex", offset);
			
			// Scales by RetinaPixelsPerPoint relative to AtRetinaResolution; 1 against 2 halves
			// the size.
			TheTextureScale*=GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint /AtRetinaResolution;
			
			Vector3 TheDesignedScale=new Vector3(TheTextureScale.x*TextureImageSize.x/TextureImageSize.y, TheTextureScale.y, 1f)*TheTextureHeightInUnits;
			
			
			// With no parent, localScale acts as world scale; reattaching with worldPositionStays
			// keeps that world size under the parent.
			Transform oldParent = transform.parent;
			transform.parent = null;
			transform.localScale = TheDesignedScale;
			transform.SetParent (oldParent, true);

		}
		
		
		
}
