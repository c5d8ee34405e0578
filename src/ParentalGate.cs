/*
 * Builds a parental gate popup: a random multiplication question with five answer buttons in
 * shuffled order. Only the correct answer is wired to RightAnswerGameObject and the rest go to
 * WrongAnswerGameObject. Start sizes the popup from the screen, opens nested containers on the
 * shared UiHandler, adds the texts and buttons, closes every container and then calls Draw.
 * RandomizeBuiltinArray does the shuffle.
 */
using UnityEngine;

/// <summary>
/// Pairs a button label with the GameObject that is handed to that button.
/// </summary>
public class CLASS_ppP_ParentalGateAnswer
{
    #region Inspector variables
    public string TheString;
    public GameObject TheGameObject;
    #endregion
    
    #region Private variables
    #endregion
}

public class ParentalGate : MonoBehaviour
{
    #region Inspector variables

    public GameObject RightAnswerGameObject;
    public GameObject WrongAnswerGameObject;
    #endregion
    
    #region Private variables
    #endregion
    
    /// <summary>
    /// Shuffles the array in place and returns the same array. Each step from the end swaps
    /// position i with a random j in 0..i, because the integer Random.Range excludes its upper
    /// bound. Arrays of length 0 or 1 come back unchanged. A CLASS_ppP_ParentalGateAnswer[] can
    /// pass through object[] by array covariance. The swaps only store elements already in the
    /// array, so the cast back to the original array type succeeds.
    /// </summary>
    public virtual object[] RandomizeBuiltinArray(object[] TheBuiltInArray)
    {
        for (int i = TheBuiltInArray.Length - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            object TheElement = TheBuiltInArray[i];

            TheBuiltInArray[i] = TheBuiltInArray[j];
            TheBuiltInArray[j] = TheElement;
        }
        return TheBuiltInArray;
    }

    public virtual new void Start()
    {
        UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;


        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        // Converts the pixel resolution to points. For example, 1242x2208 pixels at 3 pixels per
        // point is 414x736 points.
        Vector2 ScreenPoints = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;

        float MinScreenPointsResolution = Mathf.Min(ScreenPoints.x, ScreenPoints.y);

        // The popup width is the smaller screen side in points, capped at 320. The example above
        // gives min(414, 320) = 320.
        MinScreenPointsResolution = Mathf.Min(320, MinScreenPointsResolution);


        TheUiHandler.Init(gameObject);
        TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

        // ParentalPopup, Row and Column stay open until the three End calls after the question
        // branches, so the question text and all buttons go inside the column.
        TheUiHandler.New("ParentalPopup");

        TheUiHandler.New("Row");
        TheUiHandler.New("Column");

        TheUiHandler.Text("Header", "Parental Gate");
        TheUiHandler.Text("Paragraph", "Ask a parent:");

        CLASS_ppP_ParentalGateAnswer[] TheParentalGateAnswers = null;

        // The integer Range with upper bound 2 gives 0 or 1, one value per question below.
        int TheQuestionIndex = UnityEngine.Random.Range(0, 2);

        if (TheQuestionIndex == 0)
        {
            TheUiHandler.Text("Paragraph", "5 x 5?");

            TheParentalGateAnswers = new CLASS_ppP_ParentalGateAnswer[5];

            TheParentalGateAnswers[0] = new CLASS_ppP_ParentalGateAnswer();
            TheParentalGateAnswers[0].TheString = "25";
            TheParentalGateAnswers[0].TheGameObject = RightAnswerGameObject;

            TheParentalGateAnswers[1] = new CLASS_ppP_ParentalGateAnswer();
            TheParentalGateAnswers[1].TheString = "13";
            TheParentalGateAnswers[1].TheGameObject = WrongAnswerGameObject;

            TheParentalGateAnswers[2] = new CLASS_ppP_ParentalGateAnswer();

            TheParentalGateAnswers[2].TheString = "8";
            TheParentalGateAnswers[2].TheGameObject = WrongAnswerGameObject;

            TheParentalGateAnswers[3] = new CLASS_ppP_ParentalGateAnswer();
            TheParentalGateAnswers[3].TheString = "66";
            TheParentalGateAnswers[3].TheGameObject = WrongAnswerGameObject;

            TheParentalGateAnswers[4] = new CLASS_ppP_ParentalGateAnswer();
            TheParentalGateAnswers[4].TheString = "0";
            TheParentalGateAnswers[4].TheGameObject = WrongAnswerGameObject;

            // Shuffling after filling moves the correct answer to a random one of the five
            // buttons.
            TheParentalGateAnswers = (CLASS_ppP_ParentalGateAnswer[])RandomizeBuiltinArray(TheParentalGateAnswers);


            // The buttons go in two rows, three then two, and each InlineContainer is closed
            // before the next one opens.
            TheUiHandler.New("InlineContainer");
            TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[0].TheString, TheParentalGateAnswers[0].TheGameObject);
            TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[1].TheString, TheParentalGateAnswers[1].TheGameObject);
            TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[2].TheString, TheParentalGateAnswers[2].TheGameObject);
            TheUiHandler.End();
            TheUiHandler.New("InlineContainer");
            TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[3].TheString, TheParentalGateAnswers[3].TheGameObject);
            TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[4].TheString, TheParentalGateAnswers[4].TheGameObject);
            TheUiHandler.End();
        }
        else
        {
            // This is always true here, since the index is only 0 or 1.
            if (TheQuestionIndex == 1)
            {
                TheUiHandler.Text("Paragraph", "2 x 5?");
                TheParentalGateAnswers = new CLASS_ppP_ParentalGateAnswer[5];

                TheParentalGateAnswers[0] = new CLASS_ppP_ParentalGateAnswer();
                TheParentalGateAnswers[0].TheString = "10";
                TheParentalGateAnswers[0].TheGameObject = RightAnswerGameObject;

                TheParentalGateAnswers[1] = new CLASS_ppP_ParentalGateAnswer();
                TheParentalGateAnswers[1].TheString = "52";
                TheParentalGateAnswers[1].TheGameObject = WrongAnswerGameObject;

                TheParentalGateAnswers[2] = new CLASS_ppP_ParentalGateAnswer();

                TheParentalGateAnswers[2].TheString = "19";
                TheParentalGateAnswers[2].TheGameObject = WrongAnswerGameObject;

                TheParentalGateAnswers[3] = new CLASS_ppP_ParentalGateAnswer();
                TheParentalGateAnswers[3].TheString = "18";
                TheParentalGateAnswers[3].TheGameObject = WrongAnswerGameObject;

                TheParentalGateAnswers[4] = new CLASS_ppP_ParentalGateAnswer();
                TheParentalGateAnswers[4].TheString = "64";
                TheParentalGateAnswers[4].TheGameObject = WrongAnswerGameObject;

                TheParentalGateAnswers = (CLASS_ppP_ParentalGateAnswer[])RandomizeBuiltinArray(TheParentalGateAnswers);



                TheUiHandler.New("InlineContainer");
                TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[0].TheString, TheParentalGateAnswers[0].TheGameObject);
                TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[1].TheString, TheParentalGateAnswers[1].TheGameObject);
                TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[2].TheString, TheParentalGateAnswers[2].TheGameObject);
                TheUiHandler.End();
                TheUiHandler.New("InlineContainer");
                TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[3].TheString, TheParentalGateAnswers[3].TheGameObject);
                TheUiHandler.Button("RedStaticButton", TheParentalGateAnswers[4].TheString, TheParentalGateAnswers[4].TheGameObject);
                TheUiHandler.End();
            }
        }

        TheUiHandler.End();
        TheUiHandler.End();

        TheUiHandler.End();

        // Draw is called after every New in this method has its End.
        TheUiHandler.Draw();
    }
}
