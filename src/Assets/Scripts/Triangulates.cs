using UnityEngine;
using System.Collections.Generic;


namespace sylalia.synoro.algorithm.geometry
{
	public static class Triangulates
	{
		// Signed area of a polygon (shoelace formula): positive when the points run counter-clockwise.
		public static float Area(List<Vector2> contour)
		{
			int n = contour.Count;
			float a = 0.0f;
			for (int p = n - 1, q = 0; q < n; p = q++)
			{
				a += contour[p].x * contour[q].y - contour[q].x * contour[p].y;
			}
			return a * 0.5f;
		}
	}
}
