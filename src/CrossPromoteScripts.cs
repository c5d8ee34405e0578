/*
 * Shows a timed cross-promotion screen, then moves on to the next scene. opC_Crosspromote.Start
 * downloads a JSON list of promoted games, picks one at random and downloads its image. Meanwhile
 * FixedUpdate counts fixed steps: at InstantiateAfterFrames it shows the image with a popup, and
 * InstantiateAfterFrames + VisableForFrames steps in it moves on. Moving on instantiates the
 * prefab held by a GameObjectVariable on a scene object, and DidExit makes that happen once,
 * whether it comes from the timer, a failed load or a trigger id. CrossPromotePopup lays out the
 * "Visit Store" and "No thanks" buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Root shape JsonUtility fills from the downloaded JSON: an object with a TheCrosslinks array
/// whose entries carry the four string fields of Crosslink.
/// </summary>
[Serializable]
public class Crosslinks
{
	public Crosslink[] TheCrosslinks;
}


[Serializable]
public class Crosslink
{
	public String TheName;
	public String TheImage;
	public String AndroidLink;
	public String IPhonePlayerLink;
}


[Serializable]
public class opC_Crosspromote : MonoBehaviour
{
	public String TheJsonUrl;
	public Crosslinks LoadedCrosslinks;
	public int TheSelectedIndex;
	public GameObject TheCrosspromoteUiImagePrefab;
	public GameObject TheCrosspromotePopupPrefab;
	Texture2D TheTexture;
	WWW TheImageRequest;
	/// <summary>
	/// Stays true until the image has downloaded without error, so a promotion not ready by step
	/// InstantiateAfterFrames is skipped, not shown.
	/// </summary>
	bool DontDisplay;
	/// <summary>
	/// Counted in FixedUpdate calls, not rendered frames; with a 0.02 s fixed step the defaults of
	/// 100 each mean 2 s before showing and 2 s on screen.
	/// </summary>
	public int InstantiateAfterFrames;
	public int VisableForFrames;
	int TheClock;
	public String NextScenePrefabVariable;
	GameObject NextScenePrefab;
	public bool DidExit;
	
	public opC_Crosspromote() {
		this.TheJsonUrl = "http://www.dalletia.example/cross-promotion/cross-promotion.json";
		this.DontDisplay = true;
		this.InstantiateAfterFrames = 100;
		this.VisableForFrames = 100;
		this.NextScenePrefabVariable = "NextScenePrefabVariable";
	}
	
	public virtual void TriggerIdFromSendMessage(String RecivedTriggerId) {
		if (RecivedTriggerId == "opC_Crosspromote_NextScene") {
			this.NextScene();
		}
		if (RecivedTriggerId == "opC_Crosspromote_VisitStore") {
			this.VisitStore();
		}
		return;
	}
	
	public virtual System.Collections.IEnumerator Start() {
		WWW TheJsonRequest;
		// The next-scene prefab is found indirectly: a scene object with this name carries a
		// GameObjectVariable whose TheGameObject is what NextScene instantiates. Without it the
		// coroutine stops and DontDisplay stays true.
		var ThePrefab = GameObject.Find(this.NextScenePrefabVariable);
		if (!ThePrefab) {
			Debug.Log("Error: Did not find the NextScenePrefabVariable GameObject");
			yield break;
		}
		var TheGameObjectVariableComponent = (ThePrefab.GetComponent("GameObjectVariable") as GameObjectVariable);
		if (!TheGameObjectVariableComponent) {
			Debug.Log("Error: Did not find the TheGameObjectVariableComponent");
			yield break;
		}
		this.NextScenePrefab = TheGameObjectVariableComponent.TheGameObject;
		TheJsonRequest = new WWW(this.TheJsonUrl);
		yield return TheJsonRequest;
		if (!String.IsNullOrEmpty(TheJsonRequest.error)) {
			Debug.Log(TheJsonRequest.error);
			this.DontDisplay = true;
			yield break;
		}
		this.LoadedCrosslinks = JsonUtility.FromJson<Crosslinks>(TheJsonRequest.text);
		if (this.LoadedCrosslinks.TheCrosslinks.Length == 0) {
			yield break;
		}
		// Range with int bounds excludes the maximum, so for 3 entries the index is 0, 1 or 2.
		this.TheSelectedIndex = UnityEngine.Random.Range(0, this.LoadedCrosslinks.TheCrosslinks.Length);
		Debug.Log("Json Loaded");
		var TheImageUrl = this.LoadedCrosslinks.TheCrosslinks[this.TheSelectedIndex].TheImage;
		this.TheTexture = new Texture2D(4, 4, TextureFormat.DXT1, false);
		this.TheImageRequest = new WWW(TheImageUrl);
		yield return this.TheImageRequest;
		Debug.Log("Image Loaded");
		this.DontDisplay = false;
		if (!String.IsNullOrEmpty(this.TheImageRequest.error)) {
			Debug.Log("Image Not Loaded");
			Debug.Log(this.TheImageRequest.error);
			this.DontDisplay = true;
		}
	}
	
	public virtual void FixedUpdate() {
		// The clock only grows, so each equality fires once: with the defaults, display at step
		// 100 and scene change at step 200.
		if (this.TheClock == this.InstantiateAfterFrames) {
			this.DisplayCrossPromotion();
		}
		if (this.TheClock == (this.InstantiateAfterFrames + this.VisableForFrames)) {
			Debug.Log("Next Scene From Time");
			this.NextScene();
		}
		this.TheClock += 1;
		return;
	}
	
	public virtual void DisplayCrossPromotion() {
		if (this.DontDisplay) {
			Debug.Log("Dont Display");
			this.NextScene();
			return;
		}
		// Decodes the downloaded bytes into the 4×4 placeholder, which takes the image's size;
		// width and height are read after this so the sprite spans the whole image.
		this.TheImageRequest.LoadImageIntoTexture(this.TheTexture);
		var NewUiImage = Instantiate(this.TheCrosspromoteUiImagePrefab);
		var NewPopup = Instantiate(this.TheCrosspromotePopupPrefab);
		var TheImageComponent = (NewUiImage.GetComponent(typeof(Image)) as Image);
		TheImageComponent.sprite = Sprite.Create(this.TheTexture, new Rect(0, 0, this.TheTexture.width, this.TheTexture.height), new Vector2(0.5f, 0.5f));
		var TheRectTransform = (NewUiImage.GetComponent(typeof(RectTransform)) as RectTransform);
		// A square of the longer screen side, e.g. 1080×1920 gives 1920×1920, placed at its
		// anchor.
		var TheMaxScreenLength = Mathf.Max(Screen.width, Screen.height);
		TheRectTransform.anchoredPosition = Vector2.zero;
		TheRectTransform.sizeDelta = new Vector2(TheMaxScreenLength, TheMaxScreenLength);
		return;
	}
	
	public virtual void NextScene() {
		if (this.DidExit) {
			return;
		}
		this.DidExit = true;
		Debug.Log("GointToNextScene");
		Instantiate(this.NextScenePrefab);
		return;
	}
	
	public virtual void VisitStore() {
		if (this.DidExit) {
			return;
		}
		this.DidExit = true;
		Debug.Log("Visit Store");
		String TheStoreUrl = null;
		Debug.Log(Application.platform);
		{ var ThePlatform = Application.platform;
		// Editors open the Android link; platforms without a store link go straight to the next
		// scene.
		if (ThePlatform == RuntimePlatform.OSXEditor || ThePlatform == RuntimePlatform.WindowsEditor) {
			TheStoreUrl = this.LoadedCrosslinks.TheCrosslinks[this.TheSelectedIndex].AndroidLink;
		}
		else if (ThePlatform == RuntimePlatform.Android) {
			TheStoreUrl = this.LoadedCrosslinks.TheCrosslinks[this.TheSelectedIndex].AndroidLink;
		}
		else if (ThePlatform == RuntimePlatform.IPhonePlayer) {
			TheStoreUrl = this.LoadedCrosslinks.TheCrosslinks[this.TheSelectedIndex].IPhonePlayerLink;
		}
		else {
			Debug.Log("No store for this platform");
			this.DidExit = false;
			this.NextScene();
			return;
		} }
		if (!String.IsNullOrEmpty(TheStoreUrl)) {
			Application.OpenURL(TheStoreUrl);
		}
		// Cleared only so NextScene's guard lets this call through; NextScene sets it again.
		this.DidExit = false;
		this.NextScene();
		return;
	}
}


[Serializable]
public class CrossPromotePopup : MonoBehaviour
{
	public GameObject VisitGameObject;
	public GameObject NextSceneGameObject;
	
	public virtual void Start() {
		var TheUiHandlerScript = GlobalVariables.UiHandlerScript;
		var Style = "small";
		// Style is fixed to "small", so this branch always runs; each New opens a nested element
		// and each End closes one, four of each, before Draw renders it into this GameObject.
		if (Style == "small") {
			TheUiHandlerScript.Init(this.gameObject);
			TheUiHandlerScript.New("Popup");
			TheUiHandlerScript.New("Row");
			TheUiHandlerScript.New("Column");
			TheUiHandlerScript.New("InlineContainer");
			TheUiHandlerScript.Button("Button", "Visit Store", this.VisitGameObject);
			TheUiHandlerScript.Button("Button", "No thanks", this.NextSceneGameObject);
			TheUiHandlerScript.End();
			TheUiHandlerScript.End();
			TheUiHandlerScript.End();
			TheUiHandlerScript.End();
			TheUiHandlerScript.Draw();
		}
		return;
	}
}
