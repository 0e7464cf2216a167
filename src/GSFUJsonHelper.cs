/*
 * Lets JsonUtility parse a top-level JSON array by wrapping it as the "array" field of an object,
 * so [1,2] becomes { "array": [1,2]}.
 */
using UnityEngine;

public class GSFUJsonHelper
{
	[System.Serializable]
	private class Wrapper<T>
	{
		public T[] array = new T[0];
	}
	public static T[] JsonArray<T>(string json)
	{
		return JsonUtility.FromJson<Wrapper<T>>("{ \"array\": " + json + "}").array;
	}
}
