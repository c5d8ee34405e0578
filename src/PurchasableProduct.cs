/*
 * Serializable inspector record for one in-app product: its id, per-platform ids, product type
 * (non-consumable unless changed), prefab lists for three purchase events, and a purchase count
 * starting at zero.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Assertions;
using UnityEngine.UI;

[Serializable] public class PurchasableProduct
{
    public string TheProductId;


    public RuntimePlatformId[] ThePlatformId;
    public ProductType TheProductType = ProductType.NonConsumable;

    public GameObject[] InstantiateOnMakePurchase;
    public GameObject[] InstantiateOnRestorePurchase;
    public GameObject[] InstantiateOnGetIapPlayerPrefs;

    public int TimesBought = 0;

    public PurchasableProduct () {
    }
}
