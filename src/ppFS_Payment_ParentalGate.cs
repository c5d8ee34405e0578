/*
 * Builds a popup that asks one of two multiplication questions, chosen at random. It shows five
 * answer buttons in shuffled order. The right answer's button is bound to RightAnswerGameObject
 * and the other four to WrongAnswerGameObject. The layout is built as nested New/End calls on the
 * shared UiHandler and shown with one Draw at the end.
 */
using UnityEngine;

[System.Serializable]
public class CLASS_ppFS_ParentalGateAnswer
{
	/// <summary>
	/// The label shown on one answer button, paired with the object handed to that same button.
	/// </summary>
	public	string TheString;
	public	GameObject TheGameObject;
}

[System.Serializable]
public class ppFS_Payment_ParentalGate : MonoBehaviour
{
	public	GameObject RightAnswerGameObject;
	public	GameObject WrongAnswerGameObject;

    ////////////////////////////////////////////////

	public virtual object[] RandomizeBuiltinArray(object[] TheBuiltInArray)
	{
	    // Shuffles in place from the last index down, swapping each slot with a random slot at or
	    // below it. It returns the same array it was given. An empty or one-element array skips
	    // the loop and comes back unchanged.
	    for (int i = TheBuiltInArray.Length - 1; i > 0; i--)
	    {
	      // The int overload of Random.Range excludes its max, so i + 1 lets j equal i. That
	      // lets an element keep its place.
	      int j = UnityEngine.Random.Range(0, i + 1);
	      // Three-step swap through a temporary, so neither element is lost.
	      object TheElement = TheBuiltInArray[i];
	      TheBuiltInArray[i] = TheBuiltInArray[j];
	      TheBuiltInArray[j] = TheElement;
	    }
	    return TheBuiltInArray;
	}
		
	public virtual void Start()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		// Dividing pixels by pixels-per-point gives the screen size in points. For example,
		// 1080x1920 at 3 gives 360x640. The smaller side, 360, is then capped to 320.
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			TheWidth 			= Mathf.Min(320,TheWidth);

		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);
		
		TheTorderenUiHandler.New("ParentalPopup");
			TheTorderenUiHandler.New("Row");
				TheTorderenUiHandler.New("Column");

					TheTorderenUiHandler.Text("Header","Parental Gate");


						CLASS_ppFS_ParentalGateAnswer[] TheAnswersArray = null;
						// The int overload excludes its max, so this yields only 0 or 1. Each
						// value has a branch that fills TheAnswersArray.
						int TheQuestionIndex = UnityEngine.Random.Range(0,2);
						if( TheQuestionIndex == 0 )
						{
							TheTorderenUiHandler.Text("Header","5 x 5?");
							TheAnswersArray =	new CLASS_ppFS_ParentalGateAnswer[5];
							// Index 0 always holds the right answer before the shuffle. The
							// shuffle then moves it, so the right button's position changes
							// between showings.
							TheAnswersArray[0]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[0].TheString	=	"25";		TheAnswersArray[0].TheGameObject	=	RightAnswerGameObject;
							TheAnswersArray[1]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[1].TheString	=	"13";		TheAnswersArray[1].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[2]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[2].TheString	=	"8";		TheAnswersArray[2].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[3]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[3].TheString	=	"66";		TheAnswersArray[3].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[4]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[4].TheString	=	"0";		TheAnswersArray[4].TheGameObject	=	WrongAnswerGameObject;
							// The cast back succeeds because the shuffle returns the same array
							// object, whose runtime type is still the answer array.
							TheAnswersArray		=	(CLASS_ppFS_ParentalGateAnswer[])RandomizeBuiltinArray(TheAnswersArray);

							// The five buttons are split into an inline row of three and one of
							// two. They read indexes 0 to 4, so the array must keep exactly five
							// entries.
							TheTorderenUiHandler.New("InlineContainer");
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[0].TheString,TheAnswersArray[0].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[1].TheString,TheAnswersArray[1].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[2].TheString,TheAnswersArray[2].TheGameObject);
							TheTorderenUiHandler.End();
							TheTorderenUiHandler.New("InlineContainer");
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[3].TheString,TheAnswersArray[3].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[4].TheString,TheAnswersArray[4].TheGameObject);
							TheTorderenUiHandler.End();
						}
						else if( TheQuestionIndex == 1 )
						{
							TheTorderenUiHandler.Text("Header","2 x 5?");
							TheAnswersArray =	new CLASS_ppFS_ParentalGateAnswer[5];
							TheAnswersArray[0]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[0].TheString	=	"10";		TheAnswersArray[0].TheGameObject	=	RightAnswerGameObject;
							TheAnswersArray[1]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[1].TheString	=	"52";		TheAnswersArray[1].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[2]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[2].TheString	=	"19";		TheAnswersArray[2].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[3]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[3].TheString	=	"18";		TheAnswersArray[3].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray[4]	= 	new CLASS_ppFS_ParentalGateAnswer();		TheAnswersArray[4].TheString	=	"64";		TheAnswersArray[4].TheGameObject	=	WrongAnswerGameObject;
							TheAnswersArray		=	(CLASS_ppFS_ParentalGateAnswer[])RandomizeBuiltinArray(TheAnswersArray);

							TheTorderenUiHandler.New("InlineContainer");
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[0].TheString,TheAnswersArray[0].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[1].TheString,TheAnswersArray[1].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[2].TheString,TheAnswersArray[2].TheGameObject);
							TheTorderenUiHandler.End();
							TheTorderenUiHandler.New("InlineContainer");
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[3].TheString,TheAnswersArray[3].TheGameObject);
								TheTorderenUiHandler.Button("RedStaticButton",TheAnswersArray[4].TheString,TheAnswersArray[4].TheGameObject);
							TheTorderenUiHandler.End();
						}
						
				// These three End calls close Column, Row and ParentalPopup in the reverse of the
				// order they were opened, before Draw.
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}

	////////////////////////////////////	
}
