/*
 * On Awake or Start, as its flags choose, calls Init on the handler registered in GlobalVariables,
 * so that handler must have registered first.
 */
using UnityEngine;

[System.Serializable]
public class OpInAppPurchaseInitOnStart : MonoBehaviour {

	public bool InitOnAwake;
	public bool InitOnStart;
	
	// --------------
	
	public bool ExecuteOnInit=true;

		void Awake () 
	{
		
		if (InitOnAwake) {
			this.Init ();
		}
	}
		
	// Use this for initialization
	void  Start () 
	{

		if (InitOnStart) {
			this.Init ();
		}
	}

		
		public virtual void Init()
	{
		
		if (ExecuteOnInit) {
			Execute ();
		}
		
	}

		public virtual void Execute()
		{
			Debug.Log ("+-+- OPAIP initOnStartINstance");

			var tmpHandler = GlobalVariables.OpInAppPurchaseHandler;
			tmpHandler.Init ();

		}

	void  Main (){}

}
