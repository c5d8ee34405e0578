using UnityEngine;

[System.Serializable]
public class opC_TM2_Global : MonoBehaviour {
	
	public static opC_TM2_TileMapHandeler opC_TM2_TileMapHandlerScript = null;
	public static opC_TM2_PixelPerfectCamera opC_TM2_PixelPerfectCameraScript = null;
	public static opC_TM2_CameraAim opC_TM2_CameraAimScript = null;
	
	/// <summary>
	/// Level pixel position of the camera's top-left, written by PositionCamera each frame and read
	/// by parallax layers.
	/// </summary>
	public static Vector2 CameraPixelPosition = new Vector2();
	
	public static GameObject ThePlayer = null;
	
	//contains functionality if script is triggered by a scene
}
