/*
 * At Start, spawns one of two prefab sets depending on how often a product was bought, as read
 * from the registered handler. PlatformGameObject pairs a prefab with the platforms it spawns on.
 */
using UnityEngine;
using System;


[Serializable]
public class PlatformGameObject {
	
	// Simple name for this item
	public string TheName;
	
	// What platform array this item is valid for
	public RuntimePlatform[] TheRuntimePlatform;
	
	// What prefabs to Instantiate
	public GameObject TheGameObject;
	
}

[System.Serializable]
public class OpInAppTimesBoughtInstantiateSwitch : MonoBehaviour {

	public string TheProductId;
	public int TimesBought=1;


	public GameObject[] InstantiateIfBelow;
	public GameObject[] InstantiateIfEqualAndOver;
	
	public PlatformGameObject[] PlatformInstantiateIfBelow;
	public PlatformGameObject[] PlatformInstantiateIfEqualAndOver;
	public bool UseBuildPlatformInEditor;

	public bool DoDestroyGameObject;




	// Use this for initialization
	void  Start ()
	{


		PurchasableProduct[] TheRuntimePurchasableProducts=GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts;
		for (int j=0; j<TheRuntimePurchasableProducts.Length;j++) {
			if(TheProductId==TheRuntimePurchasableProducts[j].TheProductId){
				
				
				GameObject[] InstantiateArray=null;
				PlatformGameObject[] PlatformInstantiateArray=null;
				
				// With TimesBought 1, a count of 0 selects the Below sets and 1 or more selects
				// the EqualAndOver sets. Only the first product with this id is used, and an id
				// with no product spawns nothing.
				if(TimesBought<=TheRuntimePurchasableProducts[j].TimesBought){
					
					
					InstantiateArray=InstantiateIfEqualAndOver;
					PlatformInstantiateArray=PlatformInstantiateIfEqualAndOver;
					
				}else{
					
					InstantiateArray=InstantiateIfBelow;
					PlatformInstantiateArray=PlatformInstantiateIfBelow;
				}
				
				
				
				
				
				GameObject TempGameObject=null;
				for (int i=0; i<InstantiateArray.Length; i++) {
					
					TempGameObject = GameObject.Instantiate(InstantiateArray[i], Vector3.zero, Quaternion.identity) as GameObject;
				}
				
				
				
				// A platform entry spawns only where its list contains Application.platform; the
				// plain array spawns on every platform.
				for (int i=0; i<PlatformInstantiateArray.Length; i++) {
					
					for (int j2 = 0; j2 < PlatformInstantiateArray[i].TheRuntimePlatform.Length; j2++) {
						if(PlatformInstantiateArray[i].TheRuntimePlatform[j2]==Application.platform){
							TempGameObject= GameObject.Instantiate(PlatformInstantiateArray[i].TheGameObject, Vector3.zero, Quaternion.identity) as GameObject;
						}
					}
					
					
				}
				

				break;
			}
			
			
			
		}


		// Runs whether or not a product matched.
		if (DoDestroyGameObject) {
			Destroy(this.gameObject);
		}


	}

		void  Main (){}

}
