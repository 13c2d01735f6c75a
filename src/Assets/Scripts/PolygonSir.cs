/*
 * Serializes a list of 2D points into a JSON array of x/y objects by building the text by hand.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace synoro.sylalia
{
    public static class PolygonSir
    {
        // [{"x":1.0,"y":2.0},...]
        public static string List2Json(List<Vector2> points)
        {
            // A null list gives the JSON literal null rather than an empty array, while an empty
            // list gives [].
            if (points == null) return "null";
            var sb = new StringBuilder("[");
            for (int i = 0; i < points.Count; i++)
            {
                if (i > 0) sb.Append(',');
                // "R" keeps enough digits to read the same float back, and the invariant culture
                // keeps '.' as the decimal point. For example, (1, 2.5) becomes {"x":1,"y":2.5}.
                sb.Append("{\"x\":").Append(points[i].x.ToString("R", CultureInfo.InvariantCulture))
                  .Append(",\"y\":").Append(points[i].y.ToString("R", CultureInfo.InvariantCulture)).Append('}');
            }
            return sb.Append(']').ToString();
        }
    }
}
