/*
 * Unity behaviour that receives AppsFlyer conversion callbacks by method name and logs whether the
 * install is organic. Its Add methods fill event parameter dictionaries whose keys begin with af_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TAppsFlyerSDK : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Any payload containing the case-sensitive text "Non" is logged as non-organic, and every
	/// other payload as organic; a null payload fails at Contains.
	/// </summary>
	public void didReceiveConversionData(string conversionData)
	{
		print("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
		if (conversionData.Contains("Non"))
		{
			Debug.Log("Non-Organic Install");
			return;
		}
		Debug.Log("Organic Install");
	}

	public void didReceiveConversionDataWithError(string conversionData)
	{
		print("didReceiveConversionDataWithError:: got conversion data = " + conversionData);
	}

	public void AddPoint(string iContentID, int iPoints)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("af_revenue", iPoints.ToString());
		dictionary.Add("af_content_type", "Point");
		dictionary.Add("af_content_id", iContentID);
		dictionary.Add("af_currency", "TWD");
	}

	public void AddPhone(string iPlayerID, string iPhoneNum)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("af_phone_playerid", iPlayerID);
		dictionary.Add("af_phone_phonenum", iPhoneNum);
	}

	public void AddCreateRole(string iPlayerID)
	{
		new Dictionary<string, string>().Add("af_createrole_playerid", iPlayerID);
	}

	private static string mDevKey = "YOUR_APPSFLYER_DEV_KEY";
}
