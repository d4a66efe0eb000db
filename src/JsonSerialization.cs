/*
 * Serializable data classes: a dictionary that maps int keys to integer X, Y, Z triples.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JsonTest
{
	public Dictionary<int, JsonVector3> _dicVector3 = new Dictionary<int, JsonVector3>();
}

[Serializable]
public class JsonVector3
{
	public int X = 0;
	public int Y = 0;
	public int Z = 0;

	public JsonVector3(int x, int y, int z)
	{
	    this.X = x;
	    this.Y = y;
	    this.Z = z;
	}
}
