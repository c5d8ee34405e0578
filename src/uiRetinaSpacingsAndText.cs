/*
 * Converts a sibling UiSpacings' margins and paddings, and a sibling Text's font size, from points
 * to pixels in Awake by multiplying by the platform's pixels per point. Each part is skipped when
 * its component is absent.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class UiRetinaSpacingsAndText : MonoBehaviour
{




    public UiRetinaSpacingsAndText()
    {



    }



	// Use this for initialization
	public virtual void Awake () {
		
		float PPP = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;



		

		// Spacings
		UiSpacings TheScriptUiSpacings = GetComponent(typeof(UiSpacings)) as UiSpacings;
		if (TheScriptUiSpacings)
		{
			TheScriptUiSpacings.TheMargins.Top = TheScriptUiSpacings.TheMargins.Top*PPP;
			TheScriptUiSpacings.TheMargins.Left = TheScriptUiSpacings.TheMargins.Left*PPP;
			TheScriptUiSpacings.TheMargins.Bottom = TheScriptUiSpacings.TheMargins.Bottom*PPP;
			TheScriptUiSpacings.TheMargins.Right = TheScriptUiSpacings.TheMargins.Right*PPP;


			TheScriptUiSpacings.ThePaddings.Top = TheScriptUiSpacings.ThePaddings.Top*PPP;
			TheScriptUiSpacings.ThePaddings.Left = TheScriptUiSpacings.ThePaddings.Left*PPP;
			TheScriptUiSpacings.ThePaddings.Bottom = TheScriptUiSpacings.ThePaddings.Bottom*PPP;
			TheScriptUiSpacings.ThePaddings.Right = TheScriptUiSpacings.ThePaddings.Right*PPP;
		}



		// Text Size
		Text TheText = GetComponent(typeof(Text)) as Text;

		if (TheText)
		{
			// The product is truncated rather than rounded, so size 15 at 1.5 gives 22.5 and
			// becomes 22.
			TheText.fontSize = (int)(TheText.fontSize*PPP);
		}
		
		
	}
	



	
}
