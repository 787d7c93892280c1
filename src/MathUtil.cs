using System.Collections.Generic;
using UnityEngine;

public class MathUtil
{
    /// <summary>
    /// True when each coordinate differs by no more than the tolerance.
    /// </summary>
    public static bool IsEqual(Vector3 a, Vector3 b, float tolerance)
    {
        return Mathf.Abs(a.x - b.x) <= tolerance && Mathf.Abs(a.y - b.y) <= tolerance && Mathf.Abs(a.z - b.z) <= tolerance;
    }

    /// <summary>
    /// num distinct random indices below count.
    /// </summary>
    public static List<int> RandomSome(int count, int num)
    {
        var pool = new List<int>();
        for (int i = 0; i < count; i++)
        {
            pool.Add(i);
        }
        var result = new List<int>();
        while (result.Count < num && pool.Count > 0)
        {
            int index = Random.Range(0, pool.Count);
            result.Add(pool[index]);
            pool.RemoveAt(index);
        }
        return result;
    }
}
