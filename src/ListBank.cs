/*
 * Holds the fixed numbers 1 to 10 behind a static instance assigned in Awake. It returns one entry
 * as text by index, or the list length.
 */
using UnityEngine;

public class ListBank : MonoBehaviour
{
    public static ListBank Instance;
    int[] contents = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

    void Awake()
    {
        Instance = this;
    }

    public string getListContent(int index)
    {
        // Any index outside 0 to 9 throws IndexOutOfRangeException.
        return contents[index].ToString();
    }

    public int getListLength()
    {
        return contents.Length;
    }
}
