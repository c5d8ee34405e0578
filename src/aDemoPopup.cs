/*
 * Builds a demo page in Start through the shared UiHandler. Init binds the handler to this
 * GameObject and SetMaxPointWidth caps the page at 600. Three Row and Column blocks then add
 * images, headers, paragraphs and two buttons, and Draw renders the result. The calls are arranged
 * as ten New calls matched by ten End calls, with Draw only after the last End.
 */
using UnityEngine;

[System.Serializable]
public class ADemoPopup : MonoBehaviour
{
    public ADemoPopup()
    {
        
    }

    public GameObject AcceptGameObject;
	public GameObject CancelGameObject;
	

	// Use this for initialization
	public virtual void Start ()
	{

		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;
     

		string SmallBigFlag = "small";
		// The flag is assigned "small" on the line above, so this branch always runs.
		if(SmallBigFlag == "small")
		{

			ScriptUiHandler.Init(gameObject);
			ScriptUiHandler.SetMaxPointWidth(600);
			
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
			
			ScriptUiHandler.Text("Header","Column 2");
			
			ScriptUiHandler.Text("Paragraph","Hello newcomer, I'm happy to See you!");
			
			
			ScriptUiHandler.New("InlineContainer");
			ScriptUiHandler.Image("Image","SmileyRed");
			ScriptUiHandler.Image("Image","SmileyRed");
			ScriptUiHandler.Image("Image","SmileyRed");
			ScriptUiHandler.End();
			
			
			ScriptUiHandler.Text("Paragraph","Another Paragraph");
			
			
			
			
			
			ScriptUiHandler.End();
			
			ScriptUiHandler.End();
			
			
			
			
			// Next Column
			
			ScriptUiHandler.New("Row");
			
			ScriptUiHandler.New("Column");
			
			ScriptUiHandler.New("InlineContainer");
			// The two buttons are handed AcceptGameObject and CancelGameObject exactly as they are
			// set in the inspector.
			ScriptUiHandler.Button("Button","Accept",AcceptGameObject);
			ScriptUiHandler.Button("Button","Cancel",CancelGameObject);
			
			
			ScriptUiHandler.End();
			
			
			
			
			
			ScriptUiHandler.End();
			
			ScriptUiHandler.End();		
			
			
			
			
			
			// This last End balances the New("Page") call at the top. Adding or dropping an End
			// anywhere leaves the pairs uneven before Draw.
			ScriptUiHandler.End();
			
			ScriptUiHandler.Draw();

		}
	}
}
