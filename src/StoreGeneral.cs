/*
 * Data classes for a store result: a numeric result code and a body that holds the confirmed SKU.
 */
using UnityEngine;
using UnityEngine.Purchasing; // for Unity IAP
using UnityEngine.UI;
using Stores;
using Fonts;
using UnityEngine.Events;
using Measurement;
using JsonFx.Json;
using UnityEngine.Networking;

public class StoreBody
{
    public string confirmedSku;
}

public class StoreResult
{
	public int resultCode;
	public StoreBody resultBody;
}
