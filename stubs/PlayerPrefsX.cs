// Small working replacement for the PlayerPrefsX helper: arrays stored in PlayerPrefs as one string.
using System;
using System.Linq;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] array)
	{
		PlayerPrefs.SetString(key, string.Join(",", array));
	}

	/// <summary>An empty array when nothing is stored.</summary>
	public static int[] GetIntArray(string key)
	{
		return PlayerPrefs.GetString(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}

	public static void SetStringArray(string key, string[] array)
	{
		PlayerPrefs.SetString(key, string.Join("\n", array));
	}
}
