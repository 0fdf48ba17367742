/*
 * Component holding one skin index value for other code to read or set.
 */
using UnityEngine;

public class NowSkinIndex : MonoBehaviour
{
    public int NowIndex;
}
