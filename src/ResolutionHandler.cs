using UnityEngine;

[System.Serializable]
public class ResolutionHandler : MonoBehaviour {

	void  Awake (){
		SetResolution();
	}

	void  Update (){
	
		// Only width, height and orientation follow later changes; dpi-derived values stay as set
		// in Awake.
		if(GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution != new Vector2(Screen.width, Screen.height)) {
			UpdateResolution();
		}
	}
	
	//called in awake
	public  virtual void  SetResolution (){
		RuntimePlatform ThePlatform = Application.platform;
		
		if(ThePlatform == RuntimePlatform.OSXEditor || ThePlatform == RuntimePlatform.WindowsEditor) {
			
			//read the json file saved by the game window size editor script
			string TheStoredJson = System.IO.File.ReadAllText("Assets/Editor/GameWindowSize/TheStoredGameWindowSizeData.json");
			
			GlobalVariables.ThePlatformResolutionData = JsonUtility.FromJson<PlatformResolutionData>(TheStoredJson);
		} else {
		
			//detect height window size from set GameObject size within script when distributing/ running application
			GlobalVariables.ThePlatformResolutionData = new PlatformResolutionData();
			GlobalVariables.ThePlatformResolutionData.DontUseGameWindowSizePreset = true;
			// Square screens count as not wide.
			GlobalVariables.ThePlatformResolutionData.IsWide = (Screen.width <= Screen.height) ? false : true;
			GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution = new Vector2(Screen.width, Screen.height);
			
			GlobalVariables.ThePlatformResolutionData.PixelsPerInch = (int)Screen.dpi;
			GlobalVariables.ThePlatformResolutionData.DiagonalScreenInch = 15;//ignored if not editor
			
			// 163 dpi counts as one point: 326 gives 2, 401 gives 3; Screen.dpi reports 0 when
			// unknown, giving 0.
			GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint = Mathf.Ceil(Screen.dpi / 163);
			GlobalVariables.ThePlatformResolutionData.ScaleFactor = 1;
		}
	}
	
	//called every frame if needed in update
	public  virtual void  UpdateResolution (){
		GlobalVariables.ThePlatformResolutionData.IsWide = (Screen.width <= Screen.height) ? false : true;
		GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution = new Vector2(Screen.width, Screen.height);
	}
}
