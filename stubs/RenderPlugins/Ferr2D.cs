// Stand-in for Ferr2D Terrain Tools (Ferr): the path component, a fan triangulator and a mesh builder that fills a Mesh with what it was given.
using System.Collections.Generic;
using UnityEngine;

public class Ferr2D_Path : MonoBehaviour
{
    public List<Vector2> pathVerts = new List<Vector2>();
    public bool closed;
}

public static class Ferr2D_Triangulator
{
    // Triangles fanned out from the first point: right for convex outlines, which is enough as nothing is drawn.
    public static List<int> GetIndicesInvertByScreen(ref List<Vector2> aPoints, bool aTreatAsPath, bool aInvert)
    {
        var result = new List<int>();
        for (int i = 1; i + 1 < aPoints.Count; i++)
        {
            result.Add(0);
            if (aInvert) { result.Add(i + 1); result.Add(i); }
            else { result.Add(i); result.Add(i + 1); }
        }
        return result;
    }
}

public class Ferr2D_DynamicMesh
{
    readonly List<Vector3> verts = new List<Vector3>();
    readonly List<Vector2> uvs = new List<Vector2>();
    readonly List<Color> colors = new List<Color>();
    readonly List<int> indices = new List<int>();

    public int VertCount { get { return verts.Count; } }

    public void Clear()
    {
        verts.Clear();
        uvs.Clear();
        colors.Clear();
        indices.Clear();
    }

    public int AddVertex(float aX, float aY, float aZ, float aU, float aV)
    {
        return Add(new Vector3(aX, aY, aZ), new Vector2(aU, aV), Color.white);
    }

    public int AddVertexWithColor(Vector3 aPos, Vector2 aUV, Color aColor) { return Add(aPos, aUV, aColor); }

    public void AddFace(int aV1, int aV2, int aV3)
    {
        indices.Add(aV1);
        indices.Add(aV2);
        indices.Add(aV3);
    }

    // A quad as two triangles.
    public void AddFace(int aV1, int aV2, int aV3, int aV4)
    {
        AddFace(aV1, aV2, aV3);
        AddFace(aV1, aV3, aV4);
    }

    // The triangle indices from that position on.
    public int[] GetCurrentTriangleList(int aStart)
    {
        if (aStart >= indices.Count) return new int[0];
        return indices.GetRange(aStart, indices.Count - aStart).ToArray();
    }

    public void Build(ref Mesh aMesh)
    {
        aMesh.Clear();
        aMesh.vertices = verts.ToArray();
        aMesh.uv = uvs.ToArray();
        aMesh.colors = colors.ToArray();
        aMesh.triangles = indices.ToArray();
    }

    int Add(Vector3 aPos, Vector2 aUV, Color aColor)
    {
        verts.Add(aPos);
        uvs.Add(aUV);
        colors.Add(aColor);
        return verts.Count - 1;
    }
}
