/*
 * Counts rendered frames into the attached Text and saves a screenshot every frame into a fresh
 * folder: the base name, or the base name with 1, 2 and so on appended until unused.
 * Time.captureFramerate is left alone, so frames follow real time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;


[Serializable]
public class UpdatesDebug : MonoBehaviour
{
	public String folder;
	Text TextComponent;
	int UpdateCount;
	String realFolder;
	
	public UpdatesDebug() {
		this.folder = "ScreenshotFolder";
		this.realFolder = String.Empty;
	}
	
	public virtual void Awake() {
		this.TextComponent = (this.GetComponent(typeof(Text)) as Text);
		this.UpdateCount = 0;
		return;
	}
	
	public virtual void Start() {
		this.realFolder = this.folder;
		{
			var i = 1;
			while (Directory.Exists(this.realFolder)) {
				this.realFolder = (this.folder + i);
				++i;
			}
		}
		Directory.CreateDirectory(this.realFolder);
		return;
	}
	
	public virtual void Update() {
		this.UpdateCount += 1;
		this.TextComponent.text = (UpdateCount + String.Empty);
		var filename = String.Format("{0}/{1:D04} shot.png", this.realFolder, Time.frameCount);
		ScreenCapture.CaptureScreenshot(filename);
		return;
	}
}
