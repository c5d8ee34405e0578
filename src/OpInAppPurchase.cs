using UnityEngine;
using System;
using UnityEngine.UI;
// Import to be able to use Texts 
using UnityEngine.Advertisements;
// Import to be able to use Ads
using UnityEngine.SceneManagement;
// Used to load scene

// unitypurchasing

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// Starts one purchase in Start and then removes its object, so each instance calls MakePurchase
/// exactly once.
/// </summary>
[Serializable] public class OpInAppPurchase : MonoBehaviour
{

    public string TheProductId;

    public OpInAppPurchase() { }

    //---------------------------------------------------------------------------------------------
    // Start()
    //
    public virtual void Start()
    {
        var TheOpInAppPurchaseHandler = GlobalVariables.OpInAppPurchaseHandler;
        TheOpInAppPurchaseHandler.MakePurchase(TheProductId);

        Destroy(gameObject);
    }
}
