/*
 * Two six-entry arrays read together by index: IAP_IDs[i] pairs with Purduct_Number[i].
 */
using UnityEngine;

public static class StaticData
{
	public static string[] IAP_IDs = new string[6] { "getcoins004", "getcoins001", "getcoins002", "gems004", "gems001", "gems002" };
	public static int[] Purduct_Number = new int[6] {200000, 85000, 25000, 600, 250, 75};

}
