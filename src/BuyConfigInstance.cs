/*
 * One shop configuration: a text and a count per cell, one sprite shared by all cells, and len,
 * the number of cells TiliAddChild shows.
 */
using UnityEngine;

public class BuyConfigInstance
{
    public string[] texts;
    public int[] counts;
    public Sprite sprite;
    public int len;
}
