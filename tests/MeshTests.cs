/*
 * Checks a plane cut of a scene mesh that keeps only the part above a horizontal plane at a given
 * height. Cut writes fresh vertices and triangles and derives uv as (x, y/2) and normals as (y, 1,
 * x) from each position. It then sets the plane and runs one frame so the cut happens before the
 * mesh is read back. AssertAbove checks that every kept vertex lies above the plane and that uv
 * and normals still follow the same formulas, which new cut vertices satisfy only if their
 * attributes are interpolated like their positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MeshTests : SceneTest
{
    Mesh mesh => Find("mesh").GetComponent<MeshFilter>().mesh;

    Mesh Cut(float y, int[] triangles, params Vector3[] v)
    {
        mesh.vertices = v;
        mesh.triangles = triangles;
        mesh.uv = v.Select(p => new Vector2(p.x, p.y / 2)).ToArray();
        mesh.normals = v.Select(p => new Vector3(p.y, 1, p.x)).ToArray();
        Find("mesh").GetComponent<MeshClipFunctions>().SetPlane(y, Quaternion.identity);
        Frames(1);
        return mesh;
    }

    static void AssertAbove(Mesh m, float y, int count, float area)
    {
        Vector3[] v = m.vertices;
        int[] t = m.triangles;
        Assert.Equal(count * 3, t.Length);
        Assert.All(t, i => Assert.True(v[i].y > y - 1e-5f));
        Assert.All(t, i => Assert.Equal(new Vector2(v[i].x, v[i].y / 2), m.uv[i]));
        Assert.All(t, i => Assert.Equal(new Vector3(v[i].y, 1, v[i].x), m.normals[i]));
        float sum = 0;
        for (int i = 0; i < t.Length; i += 3)
        {
            // Half the z of the edge cross product is the signed xy area, negative for clockwise
            // winding, so the sum also checks that winding survives the cut.
            sum += Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).z / 2;
        }
        Assert.Equal(area, sum, 4);
    }

    [Fact]
    public void CutKeepsTheQuadAboveThePlane()
    {
        // Feeding the mesh its own arrays adds the derived uv and normals before the cut at 0.5.
        AssertAbove(Cut(0.5f, mesh.triangles, mesh.vertices), 0.5f, 3, -1.5f);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void EachLoneCornerPositionSplitsAndInterpolates(int r)
    {
        // Rotating the indices keeps the winding but moves the lone corner through all three
        // positions.
        int[] t = { r, (r + 1) % 3, (r + 2) % 3 };
        // The origin corner lies alone below 0.5; cutting its edges at (0.5, 0.5) and (0, 0.5)
        // removes 0.125 from an area of 2, leaving 1.875 in two triangles.
        AssertAbove(Cut(0.5f, t, new Vector3(0, 0, 0), new Vector3(2, 2, 0), new Vector3(0, 2, 0)), 0.5f, 2, 1.875f);
        // Here (0, 2) is alone above, leaving the triangle to (1.5, 0.5) and (0, 0.5) with area
        // 1.125, negative by its winding.
        AssertAbove(Cut(0.5f, t, new Vector3(0, 2, 0), new Vector3(2, 0, 0), new Vector3(0, 0, 0)), 0.5f, 1, -1.125f);
    }

    [Fact]
    public void ACutLeavingNothingKeepsTheMesh()
    {
        Vector3[] v = mesh.vertices;
        int[] t = mesh.triangles;
        Cut(5, t, v);
        Assert.Equal(v, mesh.vertices);
        Assert.Equal(t, mesh.triangles);
    }

    [Fact]
    public void ACornerOnThePlaneIsNotSplit()
    {
        foreach (float y in new[] { 1, 1e-12f })
        {
            // In both passes a triangle with one corner on the plane comes back with its three
            // vertices and indices unchanged; the second pass puts that corner 1e-12 above a plane
            // rounded to 0, which must still count as on it.
            Cut(System.MathF.Round(y), new[] { 0, 1, 2 }, new Vector3(1, y, 0), new Vector3(3, y + 1, 0), new Vector3(3, y - 1, 0));
            Assert.Equal(3, mesh.vertices.Length);
            Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
        }
    }

    [Fact]
    public void ACrossingAtThePlaneOriginIsSplit()
    {
        // The edge from (-1, 1) to (1, -1) is cut exactly at the origin; removing the 0.5 triangle
        // below from -2 leaves -1.5.
        AssertAbove(Cut(0, new[] { 0, 1, 2 }, new Vector3(-1, 1, 0), new Vector3(1, 1, 0), new Vector3(1, -1, 0)), 0, 2, -1.5f);
    }
}
