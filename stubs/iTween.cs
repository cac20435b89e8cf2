// Stands in for the iTween animation library: a tween takes no time here, so each call leaves the
// object as the tween would end it. ScaleFrom and PunchScale end at the object's own scale, and this
// engine stand-in draws no alpha, so none of them changes anything.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { }
	public static void FadeTo(GameObject target, Hashtable args) { }
	public static void PunchScale(GameObject target, Hashtable args) { }
}
