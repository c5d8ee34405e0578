/*
 * Tests the cross-promotion component against a local HttpListener that answers paths ending in
 * .png with a fixed image byte array and every other path with a one-entry JSON list whose image
 * URL points back at the same listener. Build wires the handler objects, the layout prefabs, a
 * Visit prefab whose trigger is sent to the Promo object, and the opC_Crosspromote component with
 * 400-frame delays. Each test pumps frames until the background load logs, then steps 400-frame
 * blocks and checks the popup, the image, the opened store URL per platform and the move to the
 * next scene. Serve must run before Build, since Build takes the url it sets.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J30_CrossPromotion : EngineTest
{
	HttpListener server;
	string url;

	static string FreeUrl()
	{
		// Binding port 0 lets the OS choose a free port; the listener is stopped at once so that
		// HttpListener can claim the port.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	// Serves the cross-promotion JSON, and a PNG header of 7 × 3 pixels for any .png.
	void Serve(string androidLink = "and")
	{
		url = FreeUrl();
		server = new HttpListener();
		server.Prefixes.Add(url);
		server.Start();
		// The androidLink parameter lets a test serve an empty Android link while the iPhone link
		// stays "ios".
		byte[] json = Encoding.UTF8.GetBytes("{\"TheCrosslinks\":[{\"TheName\":\"G\",\"TheImage\":\"" + url + "i.png\",\"AndroidLink\":\"" + androidLink + "\",\"IPhonePlayerLink\":\"ios\"}]}");
		byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 7, 0, 0, 0, 3 };
		Task.Run(async () =>
		{
			// The loop ends once Stop sets IsListening to false.
			while (server.IsListening)
			{
				HttpListenerContext c = await server.GetContextAsync();
				byte[] b = c.Request.Url.AbsolutePath.EndsWith(".png") ? png : json;
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			}
		});
	}

	public override void Dispose()
	{
		// server is null when a test never called Serve; after a second Serve, only the latest
		// listener is stopped here.
		if (server != null) server.Stop();
		base.Dispose();
	}

	void Build(string jsonUrl)
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		// Each layout name gets a prefab, with only "Button" passing true as the third argument.
		Prefabs(new[] { "Popup", "Row", "Column", "InlineContainer", "Button" }.Select(s => Style(s, 100, s == "Button", 100)));
		GameObject next = Host.Prefab("Next");
		Add<GameObjectVariable>(new GameObject("NextScenePrefabVariable"), v => v.TheGameObject = next);
		GameObject promo = new GameObject("Promo");
		GameObject visit = Host.Prefab("Visit");
		opC_H_SendMessageTriggerId send = visit.AddComponent<opC_H_SendMessageTriggerId>();
		send.SendMessageToGameObjects = new[] { promo };
		send.TriggerId = "opC_Crosspromote_VisitStore";
		GameObject popup = Host.Prefab("Popup1");
		popup.AddComponent<CrossPromotePopup>().VisitGameObject = visit;
		GameObject image = Style("Image", 100, false, 100);
		image.AddComponent<Image>();
		// The Frame(400) steps in the tests line up with InstantiateAfterFrames and
		// VisableForFrames, both set to 400 here.
		Add<opC_Crosspromote>(promo, c => { c.TheJsonUrl = jsonUrl; c.TheCrosspromoteUiImagePrefab = image; c.TheCrosspromotePopupPrefab = popup; c.InstantiateAfterFrames = 400; c.VisableForFrames = 400; });
	}

	// Frames until the background load has answered (bounded; it must finish before InstantiateAfterFrames).
	static void Until(Func<bool> done)
	{
		// There are at most 390 rounds of a 10 ms sleep plus one frame, which stays under the 400
		// frames before the popup can appear.
		for (int i = 0; i < 390 && !done(); i++) { Thread.Sleep(10); Host.Frame(); }
		Assert.True(done());
	}

	/// <summary>
	/// Counts the log entries that exactly match the next-scene text.
	/// </summary>
	static int NextScenes { get { return Host.Logs.Count(l => l == "GointToNextScene"); } }

	[Fact]
	public void ShowsServedImageThenVisitStoreOpensPlatformLinkAndGoesOn()
	{
		Serve();
		Host.Platform = RuntimePlatform.IPhonePlayer;
		Build(url);
		Until(() => Host.Logs.Contains("Image Loaded"));
		// Fewer than 400 frames have passed, so the popup must not exist yet.
		Assert.Null(GameObject.Find("Popup1(Clone)"));
		Host.Frame(400);
		Image image = GameObject.Find("Image(Clone)").GetComponent<Image>();
		Assert.Equal(7, image.sprite.texture.width);
		Assert.Equal(3, image.sprite.texture.height);
		Assert.Equal(new Vector2(1136, 1136), image.rectTransform.sizeDelta);
		UiButtonInstantiateOnClick visit = GameObject.Find("Popup1(Clone)").GetComponentsInChildren<UiButtonInstantiateOnClick>()[0];
		Assert.Equal("Visit Store", visit.GetComponent<Text>().text);
		Assert.Equal(0, NextScenes);
		// The click creates the Visit prefab, whose trigger reaches Promo; on IPhonePlayer the
		// "ios" link is expected to open, followed by the next scene.
		visit.ButtonClick();
		Host.Frame(400);
		Assert.Equal(new[] { "ios" }, Host.OpenedUrls);
		Assert.Equal(1, NextScenes);
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		NoErrors();
	}

	[Fact]
	public void FailedLoadOrTimeRunningOutGoesToNextScene()
	{
		// No listener is started on this port, so the load fails and the test waits for any log
		// line.
		Build(FreeUrl() + "none.json");
		Until(() => Host.Logs.Count > 0);
		Host.Frame(400);
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		Assert.Null(GameObject.Find("Popup1(Clone)"));
		NoErrors();

		// In the second case nothing is clicked, so after the second 400 frames the visible period
		// ends, the next scene follows and no URL opens.
		Host.Reset();
		Serve();
		Build(url);
		Until(() => Host.Logs.Contains("Image Loaded"));
		Host.Frame(400);
		Assert.NotNull(GameObject.Find("Popup1(Clone)"));
		Assert.Equal(0, NextScenes);
		Host.Frame(400);
		Assert.Equal(1, NextScenes);
		Assert.Empty(Host.OpenedUrls);
		NoErrors();
	}

	[Fact]
	public void VisitStoreOpensAndroidLinkOrNoneElsewhereAndGoesOn()
	{
		Serve();
		foreach (RuntimePlatform p in new[] { RuntimePlatform.Android, RuntimePlatform.LinuxPlayer })
		{
			Host.Reset();
			Host.Platform = p;
			Build(url);
			Until(() => Host.Logs.Contains("Json Loaded"));
			// Sending the trigger straight to Promo skips the popup, so only the JSON has to be
			// loaded, not the image.
			GameObject.Find("Promo").SendMessage("TriggerIdFromSendMessage", "opC_Crosspromote_VisitStore");
			// LinuxPlayer has no link in the entry, so nothing opens, yet the next scene still
			// appears.
			Assert.Equal(p == RuntimePlatform.Android ? new[] { "and" } : new string[0], Host.OpenedUrls);
			Assert.NotNull(GameObject.Find("Next(Clone)"));
			NoErrors();
		}

		// An entry with no link for the platform opens nothing and goes on.
		server.Stop();
		Host.Reset();
		Serve("");
		Host.Platform = RuntimePlatform.Android;
		Build(url);
		Until(() => Host.Logs.Contains("Json Loaded"));
		GameObject.Find("Promo").SendMessage("TriggerIdFromSendMessage", "opC_Crosspromote_VisitStore");
		Assert.Empty(Host.OpenedUrls);
		Assert.NotNull(GameObject.Find("Next(Clone)"));
		NoErrors();
	}
}
