/*
 * Builds a smaller demo page in Start through the shared UiHandler, capped at 400 points wide. The
 * first block holds an image, a header and a paragraph, the second holds a single Accept button,
 * and then Draw renders both. Seven New calls are matched by seven End calls before Draw.
 */
using UnityEngine;

[System.Serializable]
public class AnotherDemoPopup : MonoBehaviour
{
	public GameObject AcceptGameObject;
	

	// Use this for initialization
	public virtual void Start ()
	{

		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;
		
		
		string SmallBigFlag = "small";
		// This is always true, because the flag is set to "small" on the line before.
		if(SmallBigFlag == "small")
		{
			
			ScriptUiHandler.Init(gameObject);
			ScriptUiHandler.SetMaxPointWidth(400);
			
			// Outer Column
			ScriptUiHandler.New("Page");
			
			ScriptUiHandler.New("Row");
			
			ScriptUiHandler.New("Column");
			
			
			
			ScriptUiHandler.New("InlineContainer");
			ScriptUiHandler.Image("Image","SmileyRed");
			ScriptUiHandler.End();
			
			ScriptUiHandler.Text("Header","Main Header");
			
			ScriptUiHandler.Text("Paragraph","Hello newcomer, I'm happy to See you!");
			
			
			
			ScriptUiHandler.End();
			
			ScriptUiHandler.End();
			
			
			
			
			
			
			// Next Column
			
			ScriptUiHandler.New("Row");
			
			ScriptUiHandler.New("Column");
			
			
			
			ScriptUiHandler.New("InlineContainer");
			ScriptUiHandler.Button("Button","Accept",AcceptGameObject);
			
			ScriptUiHandler.End();
			
			
			
			
			
			ScriptUiHandler.End();
			
			ScriptUiHandler.End();		
			
			
			
			
			
			ScriptUiHandler.End();
			
			ScriptUiHandler.Draw();
			
		}
	}
}
