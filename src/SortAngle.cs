/*
 * Sorts by Angle in descending order, because CompareTo compares in reverse.
 */
using UnityEngine;
using System;

public class SortAngle :IComparable<SortAngle> {
    
    public int Index;
    public float Angle;
    public int  CompareTo(SortAngle item)
    {
        return item.Angle.CompareTo(this.Angle);
    }
}
