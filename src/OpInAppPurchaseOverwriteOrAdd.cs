/*
 * On Awake, merges this list into the registered handler's products, so the handler must have
 * registered first. A local entry with a matching TheProductId replaces the handler's entry but
 * keeps its TimesBought and, when KeepThePlatformIdOnOverwrite is set, its platform ids; unmatched
 * local entries are appended. Example: handler [A, B] and local [B2, C] give [A, B2, C].
 */
using UnityEngine;

using UnityEngine.UI;


[System.Serializable]
public class OpInAppPurchaseOverwriteOrAdd : MonoBehaviour {

	public bool KeepThePlatformIdOnOverwrite=true;

	public PurchasableProduct[] PurchasableProducts;




		void Awake ()
		{


		bool[] TheArray=new bool[PurchasableProducts.Length];

		int TheRuntimeLength=GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts.Length;

		for (int i= 0; i<TheRuntimeLength;i++) {

			for (int l = 0; l < PurchasableProducts.Length; l++) {

				if(GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i].TheProductId==PurchasableProducts[l].TheProductId){

					var TheTimesBought=GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i].TimesBought;

					if(KeepThePlatformIdOnOverwrite){
						PurchasableProducts[l].ThePlatformId=GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i].ThePlatformId;
					}

					GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i]=PurchasableProducts[l];
					GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i].TimesBought=TheTimesBought;

					TheArray[l]=true;
				}
			}
		}


		// Indexes of unmatched local entries, in order, so appended products follow the local list
		// order.
		UnityScript.Lang.Array tmpArray=new UnityScript.Lang.Array();

		for (int i = 0; i < TheArray.Length; i++) {

			if(TheArray[i]==false){
				tmpArray.push(i);
			}

		}

		var TempPurchasableProducts=new PurchasableProduct[TheRuntimeLength+tmpArray.length];

		for(int i=0;i<TheRuntimeLength;i++){

			TempPurchasableProducts[i]=GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts[i];
		}


		for(int i=0;i<tmpArray.length;i++){

			TempPurchasableProducts[TheRuntimeLength+i]=PurchasableProducts[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpArray[i])];

		}


		GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts=TempPurchasableProducts;

		}




	void  Main (){}

}
