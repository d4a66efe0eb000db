/*
 * One buffered command: its type and the seconds spent in the buffer.
 */
using System;
using UnityEngine;

[Serializable]
public class Commond
{
    public float LeftTime;
    public CommondType CommType;
}
