/*
 * Passes the unit ID to the Android or iPhone plugin call, chosen by the runtime platform; other
 * platforms get no call.
 */
using UnityEngine;

//広告バナーを出す
public class AdBanner
{
	//広告ユニットID
	public static string unitID = "YOUR_ADMOB_UNIT_ID_HERE";

	public static void setBanner()
	{
		if (Application.platform == RuntimePlatform.Android) {
			Android.admob (unitID);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			iPhone.Admob (unitID);
		}
	}
}
