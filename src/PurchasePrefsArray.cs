/*
 * Serializable wrapper holding an array of product-id and purchase-count records, with no logic.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Assertions;
using UnityEngine.UI;

[Serializable] public class PurchasePrefsArray
{
    public PurchasePrefs[] PurchasePrefs;

    public PurchasePrefsArray () {
	}
}
