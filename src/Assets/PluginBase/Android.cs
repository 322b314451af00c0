/*
 * Static bridge from Unity to two Java plugin classes through AndroidJavaClass static calls. Each
 * call first runs a lazy setup that fetches the current Unity activity and the matching plugin
 * class once; the activity is passed along to the calls that start work. Product IDs go to
 * getListStart and buy. The getList, isEnd and getBuyNum methods read results back, and isEnd
 * turns the plugin's text reply into one of the END_ codes. The admob overloads forward an ad unit
 * ID and a position to the second plugin class.
 */
using UnityEngine;
using System;

public class Android
{
	private static AndroidJavaClass plugin;
	private static AndroidJavaClass plugin2;

	private static AndroidJavaObject currentActivity;

	/// <summary>
	/// Runs only while plugin is null, so every purchase-side method can be called first and in any
	/// order.
	/// </summary>
	private static void junbi()
	{
		if( plugin == null ) {
			
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
			plugin = new AndroidJavaClass("jp.ne.sakura.torladex.plugin.Call");
		}
	}

	public static void getListStart(string[] productIDs)
	{
		junbi ();
		string productIDsStr = string.Empty;
		// Joins the IDs with commas and no trailing comma, so {"a","b"} is sent as "a,b" and an
		// empty array is sent as an empty string.
		for (int i = 0; i < productIDs.GetLength (0); i++) {
			productIDsStr += productIDs [i];
			if (i < productIDs.GetLength (0) - 1) {
				productIDsStr += ",";
			}
		}
		plugin.CallStatic("getListStart", currentActivity, productIDsStr);
	}

	public static string getList()
	{
		junbi ();
		return plugin.CallStatic<string> ("getList");
	}

	public static void buy(string productID)
	{
		junbi ();
		plugin.CallStatic("buy", currentActivity, productID);
	}

	public static int isEnd()
	{
		junbi ();
		string ret = plugin.CallStatic<string> ("isEnd");
		// Any reply other than "wait" or "ok", including unknown text, maps to END_NO.
		if (ret.Equals ("no")) {
			return END_NO;
		}else if (ret.Equals ("wait")) {
			return END_WAIT;
		}else if (ret.Equals ("ok")) {
			return END_OK;
		} else {
			return END_NO;
		}
	}

	public static int getBuyNum()
	{
		junbi ();
		return plugin.CallStatic<int> ("buyNum");
	}



	/// <summary>
	/// Same lazy setup for the AdMob class; on its first run it also overwrites the currentActivity
	/// shared with junbi.
	/// </summary>
	private static void junbi2()
	{
		if( plugin2 == null ) {
			
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
			plugin2 = new AndroidJavaClass("jp.ne.sakura.torladex.plugin.AdMob");
		}
	}

	public static bool admob(string unitID) {
		// Position defaults to 0, and both overloads return true whatever the Java call does.
		admob(unitID, 0);
		return true;
	}
	
	public static bool admob(string unitID, int pos) {
		junbi2 ();
		plugin2.CallStatic("admob", currentActivity, unitID, pos);
		return true;
	}


	/// <summary>
	/// Codes returned by isEnd.
	/// </summary>
	public static int END_NO = 0;
	public static int END_WAIT = 1;
	public static int END_OK = 2;
}
