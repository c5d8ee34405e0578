/*
 * Tests resolution detection on the default portrait screen and after a rotation. Also covers UI
 * views that set the UI state and resize to the screen, and setters gated on application and UI
 * state. Then scene loading by name, async or not, and the editor path in which the resolution is
 * reported as 640 × 1136 regardless of the host screen.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class J28_ResolutionState : EngineTest
{
	static void Scene()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("State", typeof(Statehandler));
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		Add<UiHandler>(new GameObject("Ui"), u => u.theCanvas = canvas);
	}

	static GameObject View(string state, bool keep = false)
	{
		GameObject v = new GameObject("View", typeof(RectTransform));
		Add<UiViewHandeler>(v, h => { h.TheViewUiState = state; h.DontChangeUiState = keep; });
		return v;
	}

	static SetStateHandlerOnAwake Setter(string[] ifApp, string[] ifUi, bool destroy = false)
	{
		// An empty gate list accepts any state. Otherwise the current state must be in the list.
		// When the gates pass, both states are set to "Game" and "Play".
		return Add<SetStateHandlerOnAwake>(new GameObject("Setter"), s => { s.OnlyActiveOnApplicationState = ifApp; s.OnlyActiveOnUiState = ifUi; s.SetApplicationState = s.SetUiState = true; s.ApplicationState = "Game"; s.UiState = "Play"; s.DoDestoryGameObject = destroy; });
	}

	[Fact]
	public void ScreenSetsResolutionViewsStatesAndScene()
	{
		Scene();
		PlatformResolutionData d = GlobalVariables.ThePlatformResolutionData;
		// The default host is a 640 × 1136 portrait screen at 326 ppi and 2 pixels per point.
		Assert.Equal(new Vector2(640, 1136), d.ScreenPixelResolution);
		Assert.Equal(2, d.RetinaPixelsPerPoint);
		Assert.Equal(326, d.PixelsPerInch);
		Assert.False(d.IsWide);
		Add<OpDeviceSettingsHandler>(new GameObject(), o => o.TargetFrameRate = 30);
		RectTransform view = (RectTransform)View("Menu").transform;
		Assert.Equal("Canvas", view.parent.name);
		// Adding a view under the canvas sets the UI state to the view's state.
		Assert.Equal("Menu", GlobalVariables.StateHandlerScript.UiState);
		// The UI gate "Menu" matches, so both states change at once.
		GameObject setter = Setter(new string[0], new[] { "Menu" }, true).gameObject;
		Assert.Equal("Game", GlobalVariables.StateHandlerScript.ApplicationState);
		Assert.Equal("Play", GlobalVariables.StateHandlerScript.UiState);

		// After rotating to landscape, the next frame destroys the setter, marks the screen wide
		// and resizes the view to 1136 × 640.
		Host.ScreenSize(1136, 640);
		Host.Frame();
		Assert.False(setter);
		Assert.Equal(30, Application.targetFrameRate);
		// −1 is Unity's SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.True(d.IsWide);
		Assert.Equal(new Vector2(1136, 640), view.sizeDelta);

		bool built = false;
		// The scene builder runs when GoToSceneOnStart loads "Next" with its default settings.
		Host.Scene("Next", () => built = true);
		Add<GoToSceneOnStart>(new GameObject(), g => g.SceneName = "Next");
		Host.Frame();
		Assert.True(built);
		NoErrors();
	}

	[Fact]
	public void EditorReadsTheStoredWindowSize()
	{
		string cwd = Directory.GetCurrentDirectory();
		// The working directory is moved to Root() for the editor case and restored in finally.
		Directory.SetCurrentDirectory(Root());
		try
		{
			Host.ScreenSize(100, 50);
			Host.Dpi = 100;
			Host.Platform = RuntimePlatform.OSXEditor;
			new GameObject("Resolution", typeof(ResolutionHandler));
			// The host's 100 × 50 screen and dpi 100 are not what gets reported.
			Assert.Equal(new Vector2(640, 1136), GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution);
			Assert.Equal(2, GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint);
			NoErrors();
		}
		finally { Directory.SetCurrentDirectory(cwd); }
	}

	[Fact]
	public void StatesChangeOnlyWhereTheirGatesAllow()
	{
		Scene();
		GlobalVariables.StateHandlerScript.ApplicationState = "Start";
		View("Menu");
		// A view with DontChangeUiState leaves the UI state at "Menu".
		View("Shop", true);
		// Neither gate matches, so nothing changes.
		Setter(new[] { "Other" }, new[] { "Other" });
		Assert.Equal("Start", GlobalVariables.StateHandlerScript.ApplicationState);
		Assert.Equal("Menu", GlobalVariables.StateHandlerScript.UiState);
		// An empty UI gate lets the "Start" application gate decide alone.
		Setter(new[] { "Start" }, new string[0]);
		Assert.Equal("Game", GlobalVariables.StateHandlerScript.ApplicationState);

		Host.Scene("Next", () => { });
		// Without a scene name, the component logs "Missing Scene Name" and loads nothing.
		new GameObject("Go", typeof(GoToSceneOnStart));
		Host.Frame();
		Assert.Null(Host.LoadedScene);
		Assert.Contains("Missing Scene Name", Host.Logs);
		// With Async false, "Next" is the loaded scene once the frame has run.
		Add<GoToSceneOnStart>(new GameObject(), g => { g.SceneName = "Next"; g.Async = false; });
		Host.Frame();
		Assert.Equal("Next", Host.LoadedScene);
		NoErrors();
	}
}
