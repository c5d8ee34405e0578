/*
 * Runs in-app purchasing through Unity IAP for a configured product list and keeps a per-product
 * purchase count in PlayerPrefs. Init builds the store configuration for the running platform, and
 * saved counts are loaded once the store calls OnInitialized. MakePurchase queues the product id
 * in PendingPurchases and switches the shared UI state to an async state. ProcessPurchase or
 * OnPurchaseFailed later map the store product back to a configured entry, use that queue to tell
 * a requested buy from a restored one, put the UI state back and save counts. Other components
 * reach the instance through GlobalVariables.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class OpInAppPurchaseHandler : MonoBehaviour, IStoreListener {

	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;

	/// <summary>
	/// Product ids of purchases started by MakePurchase and not yet answered; ProcessPurchase and
	/// OnPurchaseFailed each remove one matching entry, so a transaction whose id is absent here
	/// takes the restore path.
	/// </summary>
	public UnityScript.Lang.Array PendingPurchases;
	/// <summary>
	/// While true, the next restore-path purchase wipes saved and in-memory counts before counting;
	/// it goes false after that wipe and back to true when a pending purchase succeeds or fails, so
	/// each batch of restored transactions recounts from zero.
	/// </summary>
	public bool ProcessPurchaseFirstTrigger=true;

	/// <summary>
	/// UI state saved just before an async purchase or restore, written back only if the callback
	/// finds the async state still set.
	/// </summary>
	public string UiStateOnStartAsync;

	public bool DoLog=true;
	public bool IsInactive;

		private float StartTime;

	public bool ClearClearIapPlayerPrefsOnAwake;

	public GameObject AlertPopup;

	public PurchasableProduct[] PurchasableProducts;

	private string kProductNameAppleSubscription="com.unity3d.subscription.new";
	private string kProductNameGooglePlaySubscription="com.unity3d.subscription.original";

	public UnityEngine.Purchasing.IStoreController m_StoreController;
	public UnityEngine.Purchasing.IExtensionProvider m_StoreExtensionProvider;
	


	public virtual void Log(string TheMessage){
		if (!DoLog) {
			return;
		}
		UnityEngine.Debug.Log("OpIAP: "+ TheMessage);
	}

	void Awake () {

		// An inactive handler neither registers in GlobalVariables nor creates PendingPurchases,
		// so purchase callbacks need an active instance.
		if (IsInactive) {
			return;
		}
		Log ("Awake");

		PendingPurchases = new UnityScript.Lang.Array();


		GlobalVariables.OpInAppPurchaseHandler = this;

		if (InitOnAwake) {
			this.Init ();
		}
		
	}
	
	// Use this for initialization
	void Start () {
		if (IsInactive) {
			return;
		}
		Log ("Start");

		StartTime = Time.time;

		if (InitOnStart) {
			this.Init ();
		}
	}

	public virtual void Init(){

		if (IsInactive) {
			return;
		}
		Log ("Init");

		// Runs before InitializePurchasing, so wiped counts stay wiped: GetIapPlayerPrefs later
		// finds no key.
		if(ClearClearIapPlayerPrefsOnAwake){
			ClearIapPlayerPrefs ();
		}

		// Get IAP info
		InitializePurchasing ();


		if (ExecuteOnInit) {
			Execute ();
		}

	}


		public virtual void Execute(){
		}






	// ############################### Start

	public virtual void ClearIapPlayerPrefs(){
		Log ("ClearIapPlayerPrefs");

		PlayerPrefs.DeleteKey ("OpInAppPurchaseHandler");
		
		Log ("Successfully Cleared ClearIapPlayerPrefs");
	}


	/// <summary>
	/// Called from OnInitialized: copies each saved TimesBought onto the configured product with
	/// the same TheProductId and spawns its InstantiateOnGetIapPlayerPrefs prefabs; saved entries
	/// matching no product are skipped.
	/// </summary>
	public virtual void GetIapPlayerPrefs(){
		
		Log ("GetIapPlayerPrefs");

		if (!PlayerPrefs.HasKey ("OpInAppPurchaseHandler")) {
			Log ("No GetIapPlayerPrefs Found");
			return;
		}

		string TheJsonString=PlayerPrefs.GetString("OpInAppPurchaseHandler");

		PurchasePrefsArray MyPurchasePrefsArray=JsonUtility.FromJson<PurchasePrefsArray>(TheJsonString);

		for (int i=0;i<MyPurchasePrefsArray.PurchasePrefs.Length; i++) {

			for (int l=0;l<PurchasableProducts.Length; l++) {
				
				if(MyPurchasePrefsArray.PurchasePrefs[i].TheProductId==PurchasableProducts[l].TheProductId){
					
					PurchasableProducts[l].TimesBought=MyPurchasePrefsArray.PurchasePrefs[i].TimesBought;


					for (int j=0;j<PurchasableProducts[l].InstantiateOnGetIapPlayerPrefs.Length; j++) {

						Instantiate (PurchasableProducts[l].InstantiateOnGetIapPlayerPrefs [j]);

						Log ("InstantiateOnGetIapPlayerPrefs");
					}

					
					break;
				}
			}
		}

		Log ("Successfully GetIapPlayerPrefs");

	}


		/// <summary>
		/// Rebuilds the whole saved list from PurchasableProducts in array order and overwrites the
		/// single key, so a product no longer in the list loses its saved count.
		/// </summary>
		public virtual void SetIapPlayerPrefs(){
			
			Log ("SetIapPlayerPrefs");

			PurchasePrefsArray MyPurchasePrefsArray=new PurchasePrefsArray();
			MyPurchasePrefsArray.PurchasePrefs=new PurchasePrefs[PurchasableProducts.Length];

			for (int i=0; i<PurchasableProducts.Length; i++) {
				MyPurchasePrefsArray.PurchasePrefs[i]=new PurchasePrefs();
				MyPurchasePrefsArray.PurchasePrefs[i].TheProductId=PurchasableProducts[i].TheProductId;
				MyPurchasePrefsArray.PurchasePrefs[i].TimesBought=PurchasableProducts[i].TimesBought;
			}

			string TheJsonString=JsonUtility.ToJson(MyPurchasePrefsArray);
			PlayerPrefs.SetString("OpInAppPurchaseHandler", TheJsonString);

			Log ("Successfully SetIapPlayerPrefs");

		}



	// ############################### End





	public virtual bool IsInitialized()
	{
		Log ("IsInitialized");
		// Only say we are initialized if both the Purchasing references are set.
		return (m_StoreController != null && m_StoreExtensionProvider != null);
	}


	////////////////////////////// Start



	public virtual void InitializePurchasing() 
	{
		// The first ThePlatformId entry whose TheRuntimePlatform list contains the running
		// platform supplies each product's store id. For example, entries [IPhonePlayer] and
		// [Android] on Android give the second entry's TheId; a product matching neither is
		// skipped.
		Log ("InitializePurchasing");
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}
		
		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Counts products matched to this platform; UnityPurchasing.Initialize runs only when at
		// least one matched.
		int TheErrorCount=0;

		for (int i=0; i<PurchasableProducts.Length; i++) {

			string TheId = null;
			bool HasPlatform=false;

			for (int j = 0; j < PurchasableProducts[i].ThePlatformId.Length; j++) {

				if(HasPlatform){
					break;
				}

				for (int l = 0; l < PurchasableProducts[i].ThePlatformId[j].TheRuntimePlatform.Length; l++) {
					
					if(PurchasableProducts[i].ThePlatformId[j].TheRuntimePlatform[l]==Application.platform){
						HasPlatform=true;
						TheId=PurchasableProducts[i].ThePlatformId[j].TheId;
						break;
					}
				}
			}

			if(!HasPlatform){
				continue;
			}

			TheErrorCount++;

			// Only Consumable and NonConsumable entries are added to the builder; a Subscription
			// entry still raises the count above.
			switch (PurchasableProducts[i].TheProductType) {

			case ProductType.Consumable:
				builder.AddProduct(TheId, ProductType.Consumable);
				break;

			case ProductType.NonConsumable:			   
				builder.AddProduct(TheId, ProductType.NonConsumable);
				break;

			case ProductType.Subscription:

				break;

			default:
				break;
			}
		}


		if(TheErrorCount!=0)
			UnityPurchasing.Initialize(this, builder);

	}

	

	/// <summary>
	/// Sets the references that make IsInitialized true, then loads saved counts.
	/// </summary>
	public virtual void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Log("OnInitialized");
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;

		GetIapPlayerPrefs ();

	}
	

	/// <summary>
	/// Since the references are still unset, InitializePurchasing rebuilds the configuration and
	/// calls UnityPurchasing.Initialize again.
	/// </summary>
	public virtual void OnInitializeFailed (InitializationFailureReason error)
	{
		Log("!!! OnInitializeFailed");
		InitializePurchasing ();
	
	}

	/// <summary>
	/// Finds the configured product whose platform ids contain the trimmed definition id and
	/// increments its TimesBought, then saves all counts. A pending product is a requested buy: its
	/// entry is removed, the UI state restored and InstantiateOnMakePurchase prefabs spawned.
	/// Otherwise InstantiateOnRestorePurchase prefabs spawn and the first such call resets all
	/// counts. Example: saved A=5, B=2, restore replays A, A, B: the first call zeroes both, ending
	/// at A=2, B=1.
	/// </summary>
	public virtual PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		Log(" ### ProcessPurchase");

		  Log("--------------------------------------");
		  Log(!e.purchasedProduct.availableToPurchase ? "False" : "True");
		  Log(e.purchasedProduct.definition.id);
		  Log(e.purchasedProduct.definition.storeSpecificId);
		  
		  string TheTypeName=null;		
		  switch (e.purchasedProduct.definition.type) {
		  	   case ProductType.Consumable:
		  	   	    TheTypeName="Consumable";
		  	   	    break;
		  	   	    
		  	   case ProductType.NonConsumable:
		  	   	    TheTypeName="NonConsumable";
		  	   	    break;
		  	   	    
		  	   case ProductType.Subscription:
		  	   	    TheTypeName="Subscription";
		  	   	    break;
		  	   	    
		  	   	    default:
		  	   	    break;
		  	   	       
		  	   
		  	           }
		  	           
		  Log(TheTypeName);
		  Log(!e.purchasedProduct.hasReceipt ? "False" : "True");
		  Log(e.purchasedProduct.receipt);
		  Log(e.purchasedProduct.transactionID);
		  Log("--------------------------------------");



		bool HasTriggered=false;

		for (int i=0; i<PurchasableProducts.Length; i++) {

			if(HasTriggered){
				break;
			}

			for (int j = 0; j < PurchasableProducts[i].ThePlatformId.Length; j++) {
			
				if(e.purchasedProduct.definition.id.Trim().Equals(PurchasableProducts[i].ThePlatformId[j].TheId)){
				
					Log("Found Product with id: "+e.purchasedProduct.definition.id);
					HasTriggered=true;

					bool HasPurchased=false;
					// Scans from the end and stops at the first hit, so with an id pending twice
					// only the last entry is removed per transaction.
					for (int l = PendingPurchases.length-1; l >= 0; l--) {

						if (object.Equals(PendingPurchases[l], PurchasableProducts[i].TheProductId)){

							// Restores the UI only if it still holds the state MakePurchase set,
							// so a state changed meanwhile by other code is kept.
							if(GlobalVariables.StateHandlerScript.UiState=="AsyncMakePurchase"){
								Log("UiState Changed: ProcessPurchase - MakePurchase Success from "+this.gameObject.name);
								GlobalVariables.StateHandlerScript.UiState=UiStateOnStartAsync;
							}

							HasPurchased=true;

							for (int m = 0; m < PurchasableProducts[i].InstantiateOnMakePurchase.Length; m++) {
								Log("Makepurchase InstantiateOnMakePurchase");
								Instantiate(PurchasableProducts[i].InstantiateOnMakePurchase[m]);
							}

							PendingPurchases.RemoveAt(l);
							ProcessPurchaseFirstTrigger=true;

							break;


						}

					}
			
					if(!HasPurchased){


						for (int m = 0; m < PurchasableProducts[i].InstantiateOnRestorePurchase.Length; m++) {
							Log("Makepurchase InstantiateOnRestorePurchase");
							Instantiate(PurchasableProducts[i].InstantiateOnRestorePurchase[m]);
						}
			
						if(ProcessPurchaseFirstTrigger){
							Log("This is the ProcessPurchaseFirstTrigger");
							ProcessPurchaseFirstTrigger=false;
							// Zeroes every product, not just this one, so the counts that follow
							// come from the replayed transactions alone.
							ClearIapPlayerPrefs();
							Log("Back in script after ClearIapPlayerPrefs");
						
							for (int k = 0; k < PurchasableProducts.Length; k++) {
								PurchasableProducts[k].TimesBought=0;
							}
						}
					}
			
					Log("Increased Times Bought");
					Log("At "+i+" - "+PurchasableProducts.Length);
			
					PurchasableProducts[i].TimesBought++;
			
			
					break;
					}
				}
		

			}



		Log("Set Prefs");
		SetIapPlayerPrefs();
		Log("Back After Set Prefs");

		Log(" ### ProcessPurchase End");

		// Complete tells the store the transaction is finished once this returns.
		return PurchaseProcessingResult.Complete;

	}
	

	/// <summary>
	/// Matches by storeSpecificId with an ordinal comparison, unlike ProcessPurchase. For a pending
	/// product it shows an alert with the failure reason, restores the UI state, drops the entry
	/// and sets ProcessPurchaseFirstTrigger true; for any other matched product it sets that flag
	/// false.
	/// </summary>
	public virtual void OnPurchaseFailed (Product TheProduct, PurchaseFailureReason ThePurchaseFailureReason)
	{
		
		Log("!!! OnPurchaseFailed");
		
		bool HasPurchasedValueChanged=false;

		for (int i=0; i<PurchasableProducts.Length; i++) {

			if(HasPurchasedValueChanged){
				break;
			}

			for (int j = 0; j < PurchasableProducts[i].ThePlatformId.Length; j++) {
				
				if (string.Equals(TheProduct.definition.storeSpecificId, 
				                 PurchasableProducts[i].ThePlatformId[j].TheId, 
				                 StringComparison.Ordinal)) {

					HasPurchasedValueChanged=true;


					bool HasPurchased=false;
					for (int l = PendingPurchases.length-1; l >= 0; l--) {
						
						if (object.Equals(PendingPurchases[l], PurchasableProducts[i].TheProductId)){

							NewAlertPopup ("Purchase Failed.", string.Empty+ThePurchaseFailureReason, "Ok", new GameObject ());


							if(GlobalVariables.StateHandlerScript.UiState=="AsyncMakePurchase"){
								Log("UiState Changed: OnPurchaseFailed - MakePurchase Fail from "+this.gameObject.name);
								GlobalVariables.StateHandlerScript.UiState=UiStateOnStartAsync;
							}

							

							HasPurchased=true;

							PendingPurchases.RemoveAt(l);
							ProcessPurchaseFirstTrigger=true;

							break;
							
						}
					}

					if(!HasPurchased){
						if(ProcessPurchaseFirstTrigger){
							ProcessPurchaseFirstTrigger=false;
						}
					}

					break;


				}
				
			}
			
		}


	}


	/// <summary>
	/// Does nothing until the store is initialized; otherwise resolves TheProductId to this
	/// platform's store id as InitializePurchasing does, and returns silently when there is none or
	/// the product is not available to purchase.
	/// </summary>
	public virtual void MakePurchase(string TheProductId)
	{
		Log("MakePurchase");

		if (!IsInitialized()) {

			for (int i=0; i<PurchasableProducts.Length; i++) {

				if(TheProductId==PurchasableProducts[i].TheProductId){
					break;
				}
				
			}

		}else{

			string TheId = null;
			bool HasPlatform=false;
			
			for (int i = 0; i < PurchasableProducts.Length; i++) {
				
				if(HasPlatform){
					break;
				}

				if(TheProductId==PurchasableProducts[i].TheProductId){
					
					for (int j = 0; j < PurchasableProducts[i].ThePlatformId.Length; j++) {
						
						if(HasPlatform){
							break;
						}
						
						for (int l = 0; l < PurchasableProducts[i].ThePlatformId[j].TheRuntimePlatform.Length; l++) {
							
							if(PurchasableProducts[i].ThePlatformId[j].TheRuntimePlatform[l]==Application.platform){
								
								
								HasPlatform=true;
								TheId=PurchasableProducts[i].ThePlatformId[j].TheId;
								break;
							}
						}
					}
				}
			}
			

			if(!HasPlatform){
				return;
			}

			UnityEngine.Purchasing.Product TheProduct=m_StoreController.products.WithID(TheId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (TheProduct != null && TheProduct.availableToPurchase)
			{

				// The old UI state is saved and the id queued before InitiatePurchase, so the
				// async callback finds both.
				UiStateOnStartAsync=GlobalVariables.StateHandlerScript.UiState;
				GlobalVariables.StateHandlerScript.UiState="AsyncMakePurchase";
				Log("UiState Changed: MakePurchase from "+this.gameObject.name);
				
				PendingPurchases.push(TheProductId);

				m_StoreController.InitiatePurchase(TheProduct);
			// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
			}


		}
	}



	/// <summary>
	/// Reads m_StoreExtensionProvider, so OnInitialized must have run. The callback restores the
	/// saved UI state only if it is still the async restore state, then shows a success or failure
	/// alert.
	/// </summary>
	public virtual void AppleRestorePurchases()
	{
		Log("AppleRestorePurchases");

		if(IsInactive){
			return;
		}

		var TheAppleExtensions = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();

		UiStateOnStartAsync=GlobalVariables.StateHandlerScript.UiState;
		GlobalVariables.StateHandlerScript.UiState="AsyncAppleRestorePurchases";
		Log("UiState Changed: AppleRestorePurchases from "+this.gameObject.name);



		TheAppleExtensions.RestoreTransactions ((bool result)=>{
			
			if(result){

				if(GlobalVariables.StateHandlerScript.UiState=="AsyncAppleRestorePurchases"){
					Log("UiState Changed: AppleRestorePurchases - Success from "+this.gameObject.name);
					GlobalVariables.StateHandlerScript.UiState=UiStateOnStartAsync;
				}

				NewAlertPopup("Restore Successful.", "All purchases restored.", "Ok", new GameObject ());
				
			}else{

				if(GlobalVariables.StateHandlerScript.UiState=="AsyncAppleRestorePurchases"){
					Log("UiState Changed: AppleRestorePurchases - Fail from "+this.gameObject.name);
					GlobalVariables.StateHandlerScript.UiState=UiStateOnStartAsync;
				}

				NewAlertPopup("Restore Failed.", "Something went wrong.", "Ok", new GameObject ());
			}
		});


	}

		/// <summary>
		/// Spawns AlertPopup at the origin and passes the texts to its UiAlert and ppFS_UiAlert
		/// components, to both when both exist.
		/// </summary>
		public virtual void NewAlertPopup(string TheHeader, 
		                           string TheMessage, 
		                           string TheButtonText, 
		                           GameObject TheButtonGameObject){

		var Pop =  GameObject.Instantiate (AlertPopup, Vector3.zero, Quaternion.identity) as GameObject;

		var PopSendAlert = Pop.GetComponent(typeof(UiAlert))as UiAlert;
		if (PopSendAlert) {
			PopSendAlert.AddPopup (TheHeader, TheMessage, TheButtonText, TheButtonGameObject);
		}


		var TheSendAlert = Pop.GetComponent(typeof(ppFS_UiAlert))as ppFS_UiAlert;
		if (TheSendAlert) {
			TheSendAlert.AddPopup (TheHeader, TheMessage, TheButtonText, TheButtonGameObject);
		}
	}



	
}
