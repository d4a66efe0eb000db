/*
 * Serializable data classes: a dictionary that maps int keys to integer X, Y, Z triples.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JsonTest
{
	public Dictionary<int, JosnVecto3> _dicVector3 = new Dictionary<int, JosnVecto3>();
}

[Serializable]
public class JosnVecto3
{
	public int X = 0;
	public int Y = 0;
	public int Z = 0;

	public JosnVecto3(int x, int y, int z)
	{
	    this.X = x;
	    this.Y = y;
	    this.Z = z;
	}
}
