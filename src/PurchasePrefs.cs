/*
 * Serializable pair of a product id and its purchase count, with no behaviour.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Assertions;
using UnityEngine.UI;

[Serializable] public class PurchasePrefs
{
    public string TheProductId;

    public int TimesBought;

    public PurchasePrefs () {
	}
}
