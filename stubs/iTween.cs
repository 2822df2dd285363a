// Stand-in for the iTween tweening library: MoveTo places the object at the end of its move at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutQuint }

	/// <summary>Key/value pairs into a Hashtable.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object to the "x", "y" and "z" given, keeping the others.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		if (args.ContainsKey("x"))
			position.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y"))
			position.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z"))
			position.z = Convert.ToSingle(args["z"]);
		target.transform.position = position;
	}
}
