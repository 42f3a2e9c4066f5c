/*
 * Writes an empty message through DebugLog.Log with a second argument of 1.
 */
using UnityEngine;

public class test_prin : MonoBehaviour
{

	public static void CallDefaultPrint()
	{
		DebugLog.Log("", 1);
	}

}
