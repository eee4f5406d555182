/*
 * Returns the text after a key, up to the next "|": GetDataValue("a:1|b:2", "b:") returns "2".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GeneralMethod : MonoBehaviour
{
    public static string GetDataValue(string data, string index)
    {
		string str = data.Substring(data.IndexOf(index) + index.Length);
		if (str.Contains("|"))
		{
			str = str.Remove(str.IndexOf("|"));
		}
		return str;
	}
}
