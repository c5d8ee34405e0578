/*
 * Destroys this object depending on how many times a product has been bought, read from the
 * products held by GlobalVariables.OpInAppPurchaseHandler. The check runs from Init and again
 * whenever a matching trigger id arrives, but only after Init has set IsInitiated.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

[Serializable] public class opC_IAP_BoughtTimesDestroyGameObject : MonoBehaviour
{

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;	
	bool IsInitiated;

	public string TheProductId;
	public int TimesBought = 1;
	public bool DestroyIfEqualOrOver = true;

	public string[] TriggerIds;

	public opC_IAP_BoughtTimesDestroyGameObject () {
	}


	//-------------------------------------------------------------------------
	//
	public void TriggerIdFromSendMessage(string RecivedTriggerId)
	{
		Log(RecivedTriggerId);

		// A trigger that arrives before Init is ignored by the guard in Execute.
		for (int i = 0; i < TriggerIds.Length; i++) {
			if (RecivedTriggerId == TriggerIds[i]) {
				Execute();

				break;
			}
		}
	}

	public virtual void Log(object TheMessage)
	{
		if (DoLog) { Debug.Log("opC_IAP_BoughtTimesDestroyGameObject : " + TheMessage); }
	}
	
	public new void Awake()
	{
		Log("Awake");

		if (InitOnAwake) { Init(); }
		
	}

	public new void Start()
	{
		Log("Start");
		
		if (InitOnStart) { Init(); }
		
	}

	//-------------------------------------------------------------------------
	// Init()
	//
	public new void Init()
	{
		Log("Init");

		IsInitiated = true;



		if (ExecuteOnInit) { Execute(); }

	}
    
	//-------------------------------------------------------------------------
	// Execute()
	//
	public new void Execute()
	{

		if (!IsInitiated) { return; }
		
		Log("Execute");

		var iapArray = GlobalVariables.OpInAppPurchaseHandler.PurchasableProducts;

		Log(iapArray.Length);

		for (int i = 0; i < iapArray.Length; i++) {
			// Every entry with this id is checked; with no match nothing happens.
			if (TheProductId == iapArray[i].TheProductId) {

				Log("iAP " + iapArray[i].TimesBought);
				Log("Be Over" + TimesBought);

				// With a threshold of 1 and DestroyIfEqualOrOver set, a count of 0 keeps the
				// object and 1 or more destroys it; with the flag cleared the result is reversed.
				if (iapArray[i].TimesBought >= TimesBought) { 
					Log("Herez");

					if (DestroyIfEqualOrOver) {
						Log("Dids Destroy");
						Destroy(gameObject);
					}
				}
				else {
					Log("Herez 2");

					if (!DestroyIfEqualOrOver) {
						Destroy(gameObject);
					}
				}

			}
		}




	}

}
