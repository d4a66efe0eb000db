/*
 * Inserts an item at a uniformly random index from 0 to Count, so the end of the list is a
 * possible position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ShareMethodTools
{


    public static void RandInsertToList<T>(List<T> list, T t)
    {
        int index = UnityEngine.Random.Range(0,list.Count + 1);
        list.Insert(index, t);
    }
}
