using UnityEngine;

public static class GeneralFlyManager
{
	// A three-point curved path from 'from' to 'to': the middle point is pushed sideways by
	// 'curvature' times the distance (positive bends to the left of the flight, negative to the right).
	public static Vector3[] GetPath (Vector3 from, Vector3 to, float curvature)
	{
		Vector3 delta = to - from;
		Vector3 side = new Vector3 (-delta.y, delta.x, 0f);
		Vector3 middle = (from + to) * 0.5f + side * curvature;
		return new Vector3[] { from, middle, to };
	}
}
