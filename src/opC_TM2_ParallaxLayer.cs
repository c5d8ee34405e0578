/*
 * Repositions this layer every frame from the shared camera pixel position. At ParallaxSpeed 1 the
 * layer stays fixed in world space, and at 0 it moves along with the camera.
 */
using UnityEngine;

[System.Serializable]
public class opC_TM2_ParallaxLayer : MonoBehaviour {
	public Vector2 ParallaxSpeed = new Vector2(1f, 1f);
	public opC_TM2_ParallaxLayer() {
	}
	void Awake() {
		PositionLayer();
	}
	void Update() {
		PositionLayer();
	}

	public virtual void PositionLayer() {
		
		int PixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		
		// The x offset is negated but y is not, because camera pixel y grows downward while world
		// y grows upward.
		transform.position = new Vector3(-Mathf.Floor(opC_TM2_Global.CameraPixelPosition.x * (ParallaxSpeed.x - 1)) * ( 1 / (PixelsPerUnit * 1.0f)), Mathf.Floor(opC_TM2_Global.CameraPixelPosition.y * (ParallaxSpeed.y - 1)) * ( 1 / (PixelsPerUnit * 1.0f)), transform.position.z);
	}
}
