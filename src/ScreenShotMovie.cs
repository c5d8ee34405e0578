/*
 * Saves every rendered frame as a PNG into a fresh folder, while game time steps a fixed
 * 1/frameRate seconds per frame, so recorded motion does not depend on capture cost.
 */
using System;
using UnityEngine;
using System.IO;


[Serializable]
public class ScreenShotMovie : MonoBehaviour
{
	public String folder;
	public int frameRate;
	String realFolder;
	
	public ScreenShotMovie() {
		this.folder = "ScreenshotFolder";
		this.frameRate = 25;
		this.realFolder = String.Empty;
	}
	
	public virtual void Start() {
		this.realFolder = this.folder;
		{
			var i = 1;
			// Picks an unused name: ScreenshotFolder, then ScreenshotFolder1, ScreenshotFolder2
			// and so on.
			while (Directory.Exists(this.realFolder)) {
				this.realFolder = (this.folder + i);
				++i;
			}
		}
		Directory.CreateDirectory(this.realFolder);
		Time.captureFramerate = this.frameRate;
		return;
	}
	
	public virtual void Update() {
		// D04 pads the frame count, so frame 7 writes "0007 shot.png".
		var filename = String.Format("{0}/{1:D04} shot.png", this.realFolder, Time.frameCount);
		ScreenCapture.CaptureScreenshot(filename);
		return;
	}
}
