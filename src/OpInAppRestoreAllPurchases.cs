/*
 * Starts an Apple store restore through the registered handler once, then destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class OpInAppRestoreAllPurchases : MonoBehaviour {







	// Use this for initialization
	void  Start () {


		var tmpHandler = GlobalVariables.OpInAppPurchaseHandler;
		tmpHandler.AppleRestorePurchases ();

		Destroy (this.gameObject);

	}







	void  Main (){}

}
