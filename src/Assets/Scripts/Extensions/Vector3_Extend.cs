using System.Globalization;
using UnityEngine;

// Vectors in level data and saved layouts are written as "x,y,z".
public static class Vector3_Extend
{
    public static string Serialize(this Vector3 v)
    {
        return string.Join(",", v.x.ToString("R", CultureInfo.InvariantCulture), v.y.ToString("R", CultureInfo.InvariantCulture), v.z.ToString("R", CultureInfo.InvariantCulture));
    }

    // "x,y,z", also "(x, y, z)" or "x,y"; a missing or unreadable part reads as 0.
    public static Vector3 ParseSerialize(this string s)
    {
        if (string.IsNullOrEmpty(s)) return Vector3.zero;
        var parts = s.Trim().TrimStart('(').TrimEnd(')').Split(',');
        var values = new float[3];
        for (int i = 0; i < 3 && i < parts.Length; i++)
        {
            float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]);
        }
        return new Vector3(values[0], values[1], values[2]);
    }
}
