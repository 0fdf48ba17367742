/*
 * Clips a mesh against a plane and keeps the part above it. SetPlane stores a pending M_Plane, and
 * the next Update passes it to Cut once and then clears it. Cut copies the mesh data and asks
 * M_Plane.getContactInfo where each triangle's edges cross the plane. It splits each triangle
 * crossed on two edges into three, adding vertices with interpolated UVs and normals. A second
 * pass keeps only triangles whose vertex farthest from the plane lies on its positive side, then
 * writes the lists back to the MeshFilter's mesh.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Diagnostics;

/// <summary>
/// Segment between two points, used both for crossing tests against a horizontal height and as a
/// dictionary key; as a class without an Equals override, keys compare by reference.
/// </summary>
internal class Line
{
    public Vector3 _v0;
    public Vector3 _v1;

    public Line(Vector3 v0, Vector3 v1)
    {
        _v0 = v0;
        _v1 = v1;
    }

    bool Approximately(float x, float y)
    {
        return Mathf.Abs(x - y) < MeshClipFunctions.kEpsilon;
    }

    /// <summary>
    /// Returns true only when the endpoints lie strictly on opposite sides of height Y, giving the
    /// crossing point and K, the fraction of the way from _v0 to _v1. Example: _v0.y = 0, _v1.y =
    /// 4, Y = 1 gives K = 0.25, with x and z a quarter of the way along. An endpoint within
    /// kEpsilon of Y counts as no crossing, so a vertex lying on the plane yields no hit on its
    /// edges.
    /// </summary>
    public bool getColide(float Y, out Vector3 colidePos, out float K)
    {
        colidePos = new Vector3();
        if (Approximately(_v0.y, Y) || Approximately(_v1.y, Y))
        {
            K = 0;
            return false;
        }
        if ((_v0.y - Y) * (_v1.y - Y) < 0)
        {
            float a = Y - _v0.y;
            float b = _v1.y - _v0.y;

            float k = a / b;

            float dx = _v1.x - _v0.x;
            float dz = _v1.z - _v0.z;

            float x = dx * k;
            float z = dz * k;
            K = k;
            colidePos.Set(_v0.x + x, Y, _v0.z + z);
            return true;
        }
        else
        {
            K = 0;
            return false;
        }
    }

    /// <summary>
    /// Returns the endpoint not equal to point; if point matches neither, _v0 is returned.
    /// </summary>
    public Vector3 getAnOtherPoint(Vector3 point)
    {
        if (point == _v0)
            return _v1;
        else
            return _v0;
    }

    /// <summary>
    /// Returns the endpoint shared with other, checked in the order shown; with no shared endpoint
    /// it falls back to _v1.
    /// </summary>
    public Vector3 commonVec3(Line other)
    {
        if (other._v0 == _v0) return _v0;
        if (other._v0 == _v1) return _v1;
        if (other._v1 == _v0) return _v0;
        if (other._v1 == _v1) return _v1;
        return _v1;
    }
}


/// <summary>
/// Crossing results for one triangle, keyed by the world-space edge that was crossed.
/// </summary>
internal class ContactInfo
{
    /// <summary>
    /// Crossing point per edge, in world space once getContactInfo has finished.
    /// </summary>
    public Dictionary<Line, Vector3> _collideInfos;
    public Dictionary<Line, float> Ks;//插值参数

    public ContactInfo()
    {
        _collideInfos = new Dictionary<Line, Vector3>();
        Ks = new Dictionary<Line, float>();
    }

    /// <summary>
    /// A triangle is split only when exactly two edges were crossed; one or three entries count as
    /// no cut.
    /// </summary>
    public bool hasCollide()
    {
        return _collideInfos.Count == 2;
    }
}


/// <summary>
/// Cutting plane given as the height Y along the up axis of the frame described by rotation.
/// </summary>
internal class M_Plane
{
    public float Y;
    public Quaternion rotation;

    public M_Plane()
    {

    }

    /// <summary>
    /// Moves an active scene object named Plane onto the cut plane; does nothing if no such object
    /// is found or it is inactive.
    /// </summary>
    public void draw()
    {
        GameObject _go = GameObject.Find("Plane");
        if ((_go != null) && _go.activeSelf)
        {
            _go.transform.position = rotation * new Vector3(0f, Y, 0f);
            _go.transform.rotation = rotation;
        }
    }

    bool VectorEqual(Vector3 x, Vector3 y)
    {
        float epsilon = 0.02f;
        bool f1 = Mathf.Abs(x.x - y.x) < epsilon;
        bool f2 = Mathf.Abs(x.y - y.y) < epsilon;
        bool f3 = Mathf.Abs(x.z - y.z) < epsilon;

        return f1 && f2 && f3;
    }

    bool Approximately(Vector3 x, Vector3 y)
    {
        return Mathf.Abs(x.x - y.x) < MeshClipFunctions.kEpsilon && Mathf.Abs(x.y - y.y) < MeshClipFunctions.kEpsilon && Mathf.Abs(x.z - y.z) < MeshClipFunctions.kEpsilon;
    }

    /// <summary>
    /// Rotates the triangle into the plane's frame so the plane becomes the horizontal height Y,
    /// then tests each edge with Line.getColide. Edges are built twice: _b lines in the plane frame
    /// for the test, and _r lines from the untouched input points as keys, so callers can match
    /// endpoints to their own vertices. K carries over between the two because a rotation keeps the
    /// fraction along an edge. A later hit within kEpsilon of an earlier one is dropped so a shared
    /// corner is not counted twice.
    /// </summary>
    public ContactInfo getContactInfo(Vector3 v0, Vector3 v1, Vector3 v2)
    {
        ContactInfo _contactInfo = new ContactInfo();

        Vector3 v0_ = Quaternion.Inverse(rotation) * v0;
        Vector3 v1_ = Quaternion.Inverse(rotation) * v1;
        Vector3 v2_ = Quaternion.Inverse(rotation) * v2;

        Dictionary<Line, Vector3> _collideInfos = new Dictionary<Line, Vector3>();

        Line _b1 = new Line(v0_, v1_);
        Line _b2 = new Line(v2_, v0_);
        Line _b3 = new Line(v1_, v2_);

        Line _r1 = new Line(v0, v1);
        Line _r2 = new Line(v2, v0);
        Line _r3 = new Line(v1, v2);
        Vector3 colidePos1;
        Vector3 colidePos2;
        Vector3 colidePos3;
        float K;
        if (_b1.getColide(Y, out colidePos1, out K))
        {
            _collideInfos.Add(_r1, colidePos1);
            _contactInfo.Ks.Add(_r1, K);
        }
        if (_b2.getColide(Y, out colidePos2, out K) && !(_collideInfos.ContainsKey(_r1) && Approximately(colidePos1, colidePos2)))
        {
            _collideInfos.Add(_r2, colidePos2);
            _contactInfo.Ks.Add(_r2, K);
        }
        if (_b3.getColide(Y, out colidePos3, out K) && _contactInfo._collideInfos.Count < 2
            && !(_collideInfos.ContainsKey(_r2) && Approximately(colidePos3, colidePos2))
            && !(_collideInfos.ContainsKey(_r1) && Approximately(colidePos3, colidePos1)))
        {
            _contactInfo.Ks.Add(_r3, K);
            _collideInfos.Add(_r3, colidePos3);
        }

        // Rotates each hit back into world space while copying it into the result.
        Dictionary<Line, Vector3>.Enumerator _em = _collideInfos.GetEnumerator();

        while (_em.MoveNext())
        {
            Line _l = _em.Current.Key;
            Vector3 _v = _em.Current.Value;
            Vector3 _rotedV = rotation * _v;
            _contactInfo._collideInfos[_l] = _rotedV;

        }

        return _contactInfo;
    }
}


/// <summary>
/// Cuts the mesh of this object's own MeshFilter when a plane has been set.
/// </summary>
public class MeshClipFunctions : MonoBehaviour
{
    /// <summary>
    /// Collects every ratio computed by TrangleCheck.
    /// </summary>
    private List<float> logs = new List<float>();
    private static int cutCount = 0;
    public const float kEpsilon = 0.0000000001F;


    /// <summary>
    /// These compare against Mathf.Epsilon, the smallest positive float, so they are nearly exact.
    /// </summary>
    private bool FloatLarger(float x, float y)
    {
        return x - y > Mathf.Epsilon;
    }

    private bool FloatEqual(float x, float y)
    {
        return Mathf.Abs(x - y) <= Mathf.Epsilon;
    }

    private bool FloatLesser(float x, float y)
    {
        return y - x > Mathf.Epsilon;
    }

    /// <summary>
    /// Measures how thin a triangle is: a, the cross-product length (twice the area), is divided by
    /// the perimeter and scaled by 100, and below 1 the triangle is rejected. Example: legs 1 and 1
    /// give 1 / 3.414 * 100, about 29.3, which passes. Three equal points give 0 / 0, which is NaN,
    /// fails the &lt; 1 test and so returns true.
    /// </summary>
    private bool TrangleCheck(Vector3 x, Vector3 y, Vector3 z)
    {
        float a, b, c, d;
        b = Mathf.Abs(Vector3.Distance(x, y));
        c = Mathf.Abs(Vector3.Distance(x, z));
        d = Mathf.Abs(Vector3.Distance(y, z));

        a = Mathf.Sqrt(Vector3.Cross(y - x, z - x).sqrMagnitude);


        float ratio = a / (b + c + d) * 100;
        logs.Add(ratio);

        if (ratio < 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Links x and y to one target: if x is already a key, y takes x's target; else if y is a key,
    /// x takes y's; else x maps to y. Example: on an empty map, (1, 2) gives {1:2}, then (1, 3)
    /// adds 3:2.
    /// </summary>
    void AddToReMap(Dictionary<int, int> remap, int x, int y)
    {
        if (remap.ContainsKey(x))
            remap[y] = remap[x];  //则更新y的映射后的值。
        else if (remap.ContainsKey(y))
            remap[x] = remap[y];
        else
            remap[x] = y;
    }

    /// <summary>
    /// Looks up both ways: a key returns its target, a value returns the last key mapping to it in
    /// enumeration order, and anything else returns x. Example with {1:2}: 1 gives 2, 2 gives 1, 5
    /// gives 5.
    /// </summary>
    int getRemapedIndex(Dictionary<int, int> remap, int x)
    {
        if (remap.ContainsKey(x))
            return remap[x];

        int index = -1;
        //遍历所有的键值对
        foreach (KeyValuePair<int, int> _item in remap)
        {
            if (_item.Value == x)
            {
                index = _item.Key;
            }
        }
        if (index != -1)
            return index;

        return x;
    }

    void logOutPut()
    {
    }

    /// <summary>
    /// Does the whole clip in one call: split crossing triangles, drop those below the plane, write
    /// the mesh back.
    /// </summary>
    private void Cut(M_Plane _plane)
    {

        Stopwatch _stopWatch = new Stopwatch();
        _stopWatch.Start();

        // Local copies let the loop below insert triangle indices and append vertices, UVs and
        // normals; these stay index-aligned because each new vertex gets one UV (when the mesh has
        // UVs) and one normal.
        MeshFilter _meshFilter = gameObject.GetComponent<MeshFilter>();
        List<Vector3> _vertices = new List<Vector3>();

        int _vertexCount = _meshFilter.mesh.vertices.Length;

        for (int i = 0; i < _vertexCount; i++)
        {
            _vertices.Add(_meshFilter.mesh.vertices[i]);
        }

        List<int> _triangles = new List<int>();

        int _triangleCount = _meshFilter.mesh.triangles.Length;

        for (int i = 0; i < _triangleCount; i++)
        {
            _triangles.Add(_meshFilter.mesh.triangles[i]);
        }
        List<Vector2> _uvs = new List<Vector2>();
        int uvCount = _meshFilter.mesh.uv.Length;
        for (int i = 0; i < uvCount; i++)
        {
            _uvs.Add(_meshFilter.mesh.uv[i]);
        }

        List<Vector3> _normals = new List<Vector3>();
        int normalsCount = _meshFilter.mesh.normals.Length;
        for (int i = 0; i < normalsCount; i++)
        {
            _normals.Add(_meshFilter.mesh.normals[i]);
        }


        if (_plane != null)
            _plane.draw();
        _stopWatch.Stop();

        int add = 0;


        Dictionary<Vector3, int> _indexs = new Dictionary<Vector3, int>(new Vector3Comparer());
        for (int i = 0; i < _triangles.Count;)
        {
            // Stops splitting once the index passes 10000; later triangles still reach the filter
            // pass, unsplit.
            if (i > 10000)
                break;
            int i1 = _triangles[i];
            int i2 = _triangles[i + 1];
            int i3 = _triangles[i + 2];

            Vector3 _vertexOnI1 = _vertices[i1];
            Vector3 _vertexOnI2 = _vertices[i2];
            Vector3 _vertexOnI3 = _vertices[i3];

            // World space is needed because the plane is defined in world coordinates.
            _vertexOnI1 = gameObject.transform.TransformPoint(_vertexOnI1);
            _vertexOnI2 = gameObject.transform.TransformPoint(_vertexOnI2);
            _vertexOnI3 = gameObject.transform.TransformPoint(_vertexOnI3);

            // Maps each world position back to its original vertex index, so crossed edges, whose
            // endpoints are these same positions, can find their UVs and normals through getIndex;
            // coinciding positions keep the last index.
            Dictionary<Vector3, int> _trangleIndex = new Dictionary<Vector3, int>();
            _trangleIndex[_vertexOnI1] = i1;
            _trangleIndex[_vertexOnI2] = i2;
            _trangleIndex[_vertexOnI3] = i3;

            ContactInfo _contactInfo = _plane.getContactInfo(_vertexOnI1, _vertexOnI2, _vertexOnI3);

            bool isAdd = false;
            if (_contactInfo.hasCollide())
            {
                // Takes the two crossed edges in the dictionary's enumeration order; hasCollide
                // has already ensured there are exactly two.
                Dictionary<Line, Vector3>.KeyCollection.Enumerator _em = _contactInfo._collideInfos.Keys.GetEnumerator();
                Line _cl1 = null;
                Line _cl2 = null;
                while (_em.MoveNext())
                {
                    if (_cl1 == null)
                    {
                        _cl1 = _em.Current;
                    }
                    else
                    {
                        _cl2 = _em.Current;
                    }
                }

                Vector3 _pos1; _contactInfo._collideInfos.TryGetValue(_cl1, out _pos1);
                Vector3 _pos2; _contactInfo._collideInfos.TryGetValue(_cl2, out _pos2);

                int _vIndex1 = 0;
                // The hit goes back to local space because mesh vertices are stored locally.
                Vector3 _newV1 = gameObject.transform.InverseTransformPoint(_pos1);
                _vertices.Add(_newV1);
                _vIndex1 = _vertices.Count - 1;

                // k1 is measured from _cl1._v0, so UV and normal are blended from that endpoint
                // toward _v1, matching the position.
                float k1 = _contactInfo.Ks[_cl1];

                if (_uvs.Count > 0)
                {

                    int _uv1 = getIndex(_trangleIndex, _cl1._v0);
                    int _uv2 = getIndex(_trangleIndex, _cl1._v1);

                    Vector2 _uvOn1 = _uvs[_uv1];
                    Vector2 _uvOn2 = _uvs[_uv2];

                    float _uvx = (_uvOn2.x - _uvOn1.x) * k1 + _uvOn1.x;
                    float _uvy = (_uvOn2.y - _uvOn1.y) * k1 + _uvOn1.y;

                    _uvs.Add(new Vector2(_uvx, _uvy));
                }

                int _ni1 = getIndex(_trangleIndex, _cl1._v0);
                int _ni2 = getIndex(_trangleIndex, _cl1._v1);

                Vector3 _normal1 = _normals[_ni1];
                Vector3 _normal2 = _normals[_ni2];
                // Normals are blended linearly and not renormalized, so the result can be shorter
                // than unit length.
                float _nx = (_normal2.x - _normal1.x) * k1 + _normal1.x;
                float _ny = (_normal2.y - _normal1.y) * k1 + _normal1.y;
                float _nz = (_normal2.z - _normal1.z) * k1 + _normal1.z;

                _normals.Add(new Vector3(_nx, _ny, _nz));



                // Same steps as for the first hit, now for the second crossed edge.
                float k2 = _contactInfo.Ks[_cl2];
                int _vIndex2 = 0;
                Vector3 _newV2 = gameObject.transform.InverseTransformPoint(_pos2);
                _vertices.Add(_newV2);
                _vIndex2 = _vertices.Count - 1;

                if (_uvs.Count > 0)
                {
                    int _uv1 = getIndex(_trangleIndex, _cl2._v0);
                    int _uv2 = getIndex(_trangleIndex, _cl2._v1);

                    Vector2 _uvOn1 = _uvs[_uv1];
                    Vector2 _uvOn2 = _uvs[_uv2];

                    float _uvx = (_uvOn2.x - _uvOn1.x) * k2 + _uvOn1.x;
                    float _uvy = (_uvOn2.y - _uvOn1.y) * k2 + _uvOn1.y;

                    _uvs.Add(new Vector2(_uvx, _uvy));

                }

                int _ni3 = getIndex(_trangleIndex, _cl2._v0);
                int _ni4 = getIndex(_trangleIndex, _cl2._v1);

                Vector3 _normal3 = _normals[_ni3];
                Vector3 _normal4 = _normals[_ni4];
                float _nx1 = (_normal4.x - _normal3.x) * k2 + _normal3.x;
                float _ny1 = (_normal4.y - _normal3.y) * k2 + _normal3.y;
                float _nz1 = (_normal4.z - _normal3.z) * k2 + _normal3.z;

                _normals.Add(new Vector3(_nx1, _ny1, _nz1));



                // The vertex shared by both crossed edges is the one alone on its side of the
                // plane; the two other points are the far ends of those edges.
                Vector3 _commonVec3 = _cl1.commonVec3(_cl2);

                Vector3 _otherV3 = _cl1.getAnOtherPoint(_commonVec3);
                Vector3 _otherV31 = _cl2.getAnOtherPoint(_commonVec3);

                int _commonIndex = getIndex(_trangleIndex, _commonVec3);
                int _otherIndex = getIndex(_trangleIndex, _otherV3);
                int _other1Index = getIndex(_trangleIndex, _otherV31);

                isAdd = false;
                // Each branch turns the three entries at i into nine by inserting the new vertex
                // indices, keeping the original winding. Here, with P12 on edge i1-i2 and P23 on
                // edge i2-i3, the list becomes i1,P12,P23 | P23,P12,i2 | i1,P23,i3: a tip triangle
                // at i2 and the rest as a quad split in two.
                if (_commonIndex == i2)
                {
                    // _index1 is the hit on the edge toward i1: if _cl1 runs to i1 its hit
                    // _vIndex1 is that one, otherwise _cl2's hit is.
                    int _index1 = _otherIndex == i1 ? _vIndex1 : _vIndex2;
                    int _index2 = _otherIndex == i3 ? _vIndex1 : _vIndex2;

                    _triangles.Insert(i + 1, _index1);
                    _triangles.Insert(i + 2, _index2);
                    _triangles.Insert(i + 3, _index2);
                    _triangles.Insert(i + 4, _index1);

                    _triangles.Insert(i + 6, i1);
                    _triangles.Insert(i + 7, _index2);


                    isAdd = true;

                    add++;
                }
                else if (_commonIndex == i3)
                {
                    // With P31 on edge i3-i1 and P23 on edge i2-i3, the inserts give i1,i2,P23 |
                    // P31,P23,i3 | P31,i1,P23.
                    int _index1 = _otherIndex == i1 ? _vIndex1 : _vIndex2;
                    int _index2 = _otherIndex == i2 ? _vIndex1 : _vIndex2;

                    _triangles.Insert(i + 2, _index2);
                    _triangles.Insert(i + 3, _index1);
                    _triangles.Insert(i + 4, _index2);

                    _triangles.Insert(i + 6, _index1);
                    _triangles.Insert(i + 7, i1);
                    _triangles.Insert(i + 8, _index2);


                    isAdd = true;
                    add++;
                }
                else if (_commonIndex == i1)
                {
                    // With P12 on edge i1-i2 and P13 on edge i1-i3, the inserts give i1,P12,P13 |
                    // P12,i2,i3 | i3,P13,P12.
                    int _index1 = _otherIndex == i2 ? _vIndex1 : _vIndex2;
                    int _index2 = _otherIndex == i3 ? _vIndex1 : _vIndex2;

                    _triangles.Insert(i + 1, _index1);
                    _triangles.Insert(i + 2, _index2);

                    _triangles.Insert(i + 3, _index1);

                    _triangles.Insert(i + 6, i3);
                    _triangles.Insert(i + 7, _index2);
                    _triangles.Insert(i + 8, _index1);

                    isAdd = true;
                    add++;
                }



            }

            // Skipping nine entries keeps the three new triangles from being cut again.
            if (isAdd)
            {
                i += 9;
            }
            else
            {
                i += 3;
            }

        }
        List<int> _newtriangles = new List<int>();
        List<int> _newH = new List<int>();
        // Keeps a triangle only if its vertex farthest from the plane lies above it in the plane's
        // frame; a split triangle has two vertices on the plane, so its third vertex decides.
        // Example: distances 0.2, -0.5, 0.1 pick -0.5, so the triangle is dropped.
        for (int i = 0; i < _triangles.Count; i += 3)
        {

            //获取三角形的顶点序号
            int i1 = _triangles[i];
            int i2 = _triangles[i + 1];
            int i3 = _triangles[i + 2];

            //获取顶点坐标
            Vector3 _vertexOnI1 = _vertices[i1];
            Vector3 _vertexOnI2 = _vertices[i2];
            Vector3 _vertexOnI3 = _vertices[i3];

            _vertexOnI1 = gameObject.transform.TransformPoint(_vertexOnI1);
            _vertexOnI2 = gameObject.transform.TransformPoint(_vertexOnI2);
            _vertexOnI3 = gameObject.transform.TransformPoint(_vertexOnI3);

            Vector3 _on1 = Quaternion.Inverse(_plane.rotation) * _vertexOnI1;
            Vector3 _on2 = Quaternion.Inverse(_plane.rotation) * _vertexOnI2;
            Vector3 _on3 = Quaternion.Inverse(_plane.rotation) * _vertexOnI3;

            float[] Ys = new float[3];
            Ys[0] = _on1.y - _plane.Y;
            Ys[1] = _on2.y - _plane.Y;
            Ys[2] = _on3.y - _plane.Y;

            float val = Ys[0];

            for (int j = 1; j < 3; j++)
            {
                if (Mathf.Abs(val) < Mathf.Abs(Ys[j]))
                    val = Ys[j];
            }

            if (FloatLarger(val, 0f))
            {
                _newtriangles.Add(i1);
                _newtriangles.Add(i2);
                _newtriangles.Add(i3);
            }
        }
        // If nothing lies above the plane the mesh is left unchanged. Vertices are assigned before
        // triangles so the new indices are in range when triangles are set.
        if (_newtriangles.Count > 0)
        {
            _meshFilter.mesh.vertices = _vertices.ToArray();
            _meshFilter.mesh.triangles = _newtriangles.ToArray();
            if (_uvs.Count > 0)
                _meshFilter.mesh.uv = _uvs.ToArray();
            _meshFilter.mesh.normals = _normals.ToArray();
        }

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Linear search by == over the keys; returns -1 when no key matches.
    /// </summary>
    int getIndex(Dictionary<Vector3, int> _indexs, Vector3 v)
    {
        Dictionary<Vector3, int>.KeyCollection.Enumerator _em = _indexs.Keys.GetEnumerator();
        while (_em.MoveNext())
        {
            if (_em.Current == v)
            {
                return _indexs[_em.Current];
            }
        }

        return -1;
    }

    /// <summary>
    /// Pending cut, set by SetPlane and consumed by the next Update.
    /// </summary>
    private M_Plane _CutPlane = null;

    private void OnCollisionEnter(Collision collision)
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing after the cut means each SetPlane call causes at most one cut; several calls
        // before an Update leave only the last plane.
        if (_CutPlane != null)
        {
            Cut(_CutPlane);
            _CutPlane = null;
        }
    }

    public void SetPlane(float y, Quaternion rotation)
    {
        _CutPlane = new M_Plane();
        _CutPlane.rotation = rotation;
        _CutPlane.Y = y;
    }

    static int i = 0;
    /// <summary>
    /// Treats two vectors as equal when every component differs by at most Mathf.Epsilon; hashing
    /// uses Vector3's own hash.
    /// </summary>
    public class Vector3Comparer : EqualityComparer<Vector3>
    {
        private bool FloatEqual(float x, float y)
        {
            return Mathf.Abs(x - y) <= Mathf.Epsilon;
        }

        public override bool Equals(Vector3 x, Vector3 y)
        {
            if (FloatEqual(x.x, y.x) && FloatEqual(x.y, y.y) && FloatEqual(x.z, y.z))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode(Vector3 obj)
        {
            return obj.GetHashCode();
        }
    }
}
