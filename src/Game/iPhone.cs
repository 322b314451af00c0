/*
 * Static wrappers over native functions linked as "__Internal", turning C# arguments into plain
 * int and string values.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iPhone
{
	//広告
	[DllImport("__Internal", EntryPoint="admob")]
	private static extern void admob(string idd);
	public static void Admob(string idd)
	{
		admob(idd);
	}

	//両替機
	[DllImport("__Internal", EntryPoint = "medalShop")]
	private static extern void medalShop(int b, string ids);
	/// <summary>
	/// The bool is passed as 1 for true and 0 for false.
	/// </summary>
	public static void MedalShop(bool englishh, string[] ids)
	{
		int b = 0;
		if (englishh)
		{
			b = 1;
		}

		string outids = string.Empty;
		// Joins the ids with commas and no trailing comma: {"a","b","c"} becomes "a,b,c", and an
		// empty array becomes an empty string.
		for(int i=0; i < ids.GetLength(0); i++)
		{
			outids += ids[i];
			if(i < ids.GetLength(0)-1)
			{
				outids += ",";
			}
		}
		medalShop(b, outids);
	}

	//両替機が終了したかどうか取得

	[DllImport("__Internal", EntryPoint="medalShopIsEnd")]
	private static extern int medalShopIsEnd();
	public static int MedalShopIsEnd()
	{
		return medalShopIsEnd();
	}
}
