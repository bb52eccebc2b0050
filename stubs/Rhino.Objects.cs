// Plain stand-in for RhinoCommon's geometry objects (Rhino.Geometry), in plain representations:
// curves are polylines (parameter i at the i-th vertex), surfaces are grids of points evaluated
// bilinearly, a Brep is a list of such faces (a planar trimmed face carries its outline), a mesh is
// vertices and faces. Boxes, transforms and bounding boxes work on the points that span them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public abstract partial class GeometryBase
  {
    /// <summary>The points that span the geometry: its bounding box is theirs, a transform moves them.</summary>
    internal abstract IEnumerable<Point3d> SpanPoints();
    internal abstract void MapPoints(Func<Point3d, Point3d> map);
    /// <summary>
    /// The accurate flag is ignored and the box is always the one around the span points. In
    /// RhinoCommon, false may give a looser estimated box.
    /// </summary>
    public BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(SpanPoints());
    /// <summary>The box in plane coordinates, as a world box aligned with the plane.</summary>
    public BoundingBox GetBoundingBox(Plane plane, out Box worldBox)
    {
      var local = new BoundingBox(SpanPoints().Select(p => { plane.RemapToPlaneSpace(p, out Point3d q); return q; }));
      worldBox = new Box(plane, new Interval(local.Min.X, local.Max.X), new Interval(local.Min.Y, local.Max.Y), new Interval(local.Min.Z, local.Max.Z));
      return local;
    }
    public BoundingBox GetBoundingBox(Plane plane) => GetBoundingBox(plane, out Box _);
    /// <summary>
    /// Always reports success, since mapping the points cannot fail here. RhinoCommon's Transform
    /// returns false when the geometry could not be transformed.
    /// </summary>
    public bool Transform(Transform xform) { MapPoints(p => xform * p); return true; }
    public bool Translate(Vector3d translationVector) => Transform(Geometry.Transform.Translation(translationVector));
    public bool Rotate(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter) => Transform(Geometry.Transform.Rotation(angleRadians, rotationAxis, rotationCenter));
    public abstract GeometryBase Duplicate();
    public override string ToString() => GetType().Name + " " + GetBoundingBox(true);
  }

  public partial class Point : GeometryBase
  {
    public Point(Point3d location) { Location = location; }
    public Point3d Location { get; set; }
    internal override IEnumerable<Point3d> SpanPoints() { yield return Location; }
    internal override void MapPoints(Func<Point3d, Point3d> map) { Location = map(Location); }
    public override GeometryBase Duplicate() => new Point(Location);
  }

  public partial class Polyline : List<Point3d>
  {
    public Polyline() { }
    public Polyline(IEnumerable<Point3d> points) : base(points) { }
    public bool IsClosed => Count > 2 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.SqrtEpsilon;
    public bool IsValid => Count > 1;
    public int SegmentCount => Math.Max(Count - 1, 0);
    public double Length { get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; } }
    public Line SegmentAt(int index) => new Line(this[index], this[index + 1]);
    public Point3d PointAt(double t)
    {
      int i = Math.Max(0, Math.Min((int)Math.Floor(t), Count - 2));
      return Count == 1 ? this[0] : this[i] + (this[i + 1] - this[i]) * (t - i);
    }
    public BoundingBox BoundingBox => new BoundingBox(this);
    public PolylineCurve ToPolylineCurve() => new PolylineCurve(this);
    /// <summary>
    /// Gives a PolylineCurve through the same vertices. RhinoCommon's Polyline.ToNurbsCurve gives a
    /// NurbsCurve, so a type test or cast for NurbsCurve on the result behaves differently.
    /// </summary>
    public PolylineCurve ToNurbsCurve() => new PolylineCurve(this);
    public Polyline Duplicate() => new Polyline(this);
  }

  /// <summary>A curve is a polyline; its parameter t runs from 0 at the first vertex to n-1 at the last.</summary>
  public partial class Curve : GeometryBase
  {
    internal Polyline m_points;
    protected Curve(IEnumerable<Point3d> points) { m_points = new Polyline(points); }
    internal override IEnumerable<Point3d> SpanPoints() => m_points;
    internal override void MapPoints(Func<Point3d, Point3d> map) { for (int i = 0; i < m_points.Count; i++) m_points[i] = map(m_points[i]); }
    public override GeometryBase Duplicate() => DuplicateCurve();
    public Curve DuplicateCurve() => new PolylineCurve(m_points);
    public Interval Domain => new Interval(0, m_points.Count - 1);
    public int PointCount => m_points.Count;
    public Point3d PointAtStart => m_points[0];
    public Point3d PointAtEnd => m_points[m_points.Count - 1];
    public bool IsClosed => m_points.IsClosed;
    public bool IsValid => m_points.Count > 1;
    public Point3d PointAt(double t) => m_points.PointAt(t);
    public Vector3d TangentAt(double t)
    {
      int i = Math.Max(0, Math.Min((int)Math.Floor(t), m_points.Count - 2));
      var v = m_points[i + 1] - m_points[i];
      v.Unitize();
      return v;
    }
    public Vector3d TangentAtStart => TangentAt(0);
    public double GetLength() => m_points.Length;
    public bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(m_points); return true; }
    public bool Reverse() { m_points.Reverse(); return true; }
    public bool ClosestPoint(Point3d testPoint, out double t)
    {
      t = 0; double best = double.MaxValue;
      for (int i = 0; i + 1 < m_points.Count; i++)
      {
        var d = m_points[i + 1] - m_points[i];
        double s = d.Length < RhinoMath.ZeroTolerance ? 0 : Math.Max(0, Math.Min(1, ((testPoint - m_points[i]) * d) / (d * d)));
        double dist = (m_points[i] + d * s).DistanceTo(testPoint);
        if (dist < best) { best = dist; t = i + s; }
      }
      return m_points.Count > 0;
    }
    /// <summary>The parameter at a fraction of the curve's length.</summary>
    public bool NormalizedLengthParameter(double s, out double t)
    {
      double target = Math.Max(0, Math.Min(1, s)) * GetLength(), run = 0;
      t = Domain.T1;
      for (int i = 0; i + 1 < m_points.Count; i++)
      {
        double l = m_points[i].DistanceTo(m_points[i + 1]);
        if (run + l >= target) { t = i + (l < RhinoMath.ZeroTolerance ? 0 : (target - run) / l); return true; }
        run += l;
      }
      return true;
    }
    /// <summary>Parameters at equal lengths along the curve.</summary>
    public double[] DivideByCount(int segmentCount, bool includeEnds)
    {
      if (segmentCount < 1) return null;
      var result = new List<double>();
      for (int i = includeEnds ? 0 : 1; i <= (includeEnds ? segmentCount : segmentCount - 1); i++)
      {
        NormalizedLengthParameter((double)i / segmentCount, out double t);
        result.Add(t);
      }
      return result.ToArray();
    }
    /// <summary>The best-fit plane by Newell's method; planar when every point lies on it.</summary>
    public bool TryGetPlane(out Plane plane, double tolerance = 1e-6)
    {
      var n = Vector3d.Zero; var c = Point3d.Origin;
      for (int i = 0; i < m_points.Count; i++)
      {
        var a = m_points[i]; var b = m_points[(i + 1) % m_points.Count];
        n += new Vector3d((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
        c += a;
      }
      c /= Math.Max(1, m_points.Count);
      if (!n.Unitize())
      {
        var d = PointAtEnd - PointAtStart;
        plane = new Plane(c, d, Math.Abs(d.Z) < 0.9 * d.Length ? Vector3d.ZAxis : Vector3d.XAxis);
        return false;
      }
      plane = new Plane(c, n);
      foreach (var p in m_points) if (Math.Abs(plane.DistanceTo(p)) > tolerance) return false;
      return true;
    }
    public bool IsPlanar(double tolerance = 1e-6) => TryGetPlane(out Plane _, tolerance);
    public override string ToString() => GetType().Name + (IsClosed ? " closed " : " ") + GetBoundingBox(true);
  }

  public partial class PolylineCurve : Curve
  {
    public PolylineCurve(IEnumerable<Point3d> points) : base(points) { }
  }

  public partial class LineCurve : Curve
  {
    public LineCurve(Line line) : base(new[] { line.From, line.To }) { }
    public LineCurve(Point3d from, Point3d to) : base(new[] { from, to }) { }
  }

  /// <summary>Smooth curves (circles, arcs) stand here as fine polylines through their points.</summary>
  public partial class NurbsCurve : Curve
  {
    public NurbsCurve(IEnumerable<Point3d> points) : base(points) { }
  }

  /// <summary>A grid of points over a domain in u and v, evaluated bilinearly between them.</summary>
  public partial class Surface : GeometryBase
  {
    internal Point3d[,] m_grid;
    internal Interval m_u, m_v;
    internal Surface(Point3d[,] grid, Interval u, Interval v) { m_grid = grid; m_u = u; m_v = v; }
    internal override IEnumerable<Point3d> SpanPoints() => m_grid.Cast<Point3d>();
    internal override void MapPoints(Func<Point3d, Point3d> map)
    {
      for (int i = 0; i < m_grid.GetLength(0); i++)
        for (int j = 0; j < m_grid.GetLength(1); j++) m_grid[i, j] = map(m_grid[i, j]);
    }
    public override GeometryBase Duplicate() => DuplicateSurface();
    public virtual Surface DuplicateSurface() => new Surface((Point3d[,])m_grid.Clone(), m_u, m_v);
    public Interval Domain(int direction) => direction == 0 ? m_u : m_v;
    public bool IsValid => m_grid.GetLength(0) > 1 && m_grid.GetLength(1) > 1;
    static void Cell(Interval domain, int count, double t, out int i, out double s)
    {
      double x = domain.NormalizedParameterAt(t) * (count - 1);
      i = Math.Max(0, Math.Min((int)Math.Floor(x), count - 2));
      s = x - i;
    }
    public Point3d PointAt(double u, double v)
    {
      Cell(m_u, m_grid.GetLength(0), u, out int i, out double s);
      Cell(m_v, m_grid.GetLength(1), v, out int j, out double r);
      return m_grid[i, j] * ((1 - s) * (1 - r)) + m_grid[i + 1, j] * (s * (1 - r)) + m_grid[i, j + 1] * ((1 - s) * r) + m_grid[i + 1, j + 1] * (s * r);
    }
    /// <summary>Point and first derivatives along u and v at (u, v).</summary>
    public bool Evaluate(double u, double v, int numberDerivatives, out Point3d point, out Vector3d[] derivatives)
    {
      // numberDerivatives is ignored, and the array always holds exactly the two first derivatives
      // along u and v. RhinoCommon adds the second and higher derivatives to the array when more
      // are asked for.
      point = PointAt(u, v);
      // The derivatives are central differences with a step of a thousandth of one grid cell, and
      // one-sided where the step would leave the domain. For example, three u columns over 0 to 2
      // give du = 2 / 2 × 0.001 = 0.001. Because evaluation is bilinear, the values are the slopes
      // of the cell, not those of a smooth surface.
      double du = m_u.Length / (m_grid.GetLength(0) - 1) * 1e-3, dv = m_v.Length / (m_grid.GetLength(1) - 1) * 1e-3;
      double u0 = Math.Max(m_u.Min, u - du), u1 = Math.Min(m_u.Max, u + du), v0 = Math.Max(m_v.Min, v - dv), v1 = Math.Min(m_v.Max, v + dv);
      derivatives = new[] { (PointAt(u1, v) - PointAt(u0, v)) / (u1 - u0), (PointAt(u, v1) - PointAt(u, v0)) / (v1 - v0) };
      return true;
    }
    public Vector3d NormalAt(double u, double v)
    {
      Evaluate(u, v, 1, out Point3d _, out Vector3d[] d);
      var n = Vector3d.CrossProduct(d[0], d[1]);
      n.Unitize();
      return n;
    }
    public bool FrameAt(double u, double v, out Plane frame)
    {
      Evaluate(u, v, 1, out Point3d p, out Vector3d[] d);
      frame = new Plane(p, d[0], d[1]);
      return true;
    }
  }

  public partial class PlaneSurface : Surface
  {
    public PlaneSurface(Plane plane, Interval xExtents, Interval yExtents)
      : base(new[,] { { plane.PointAt(xExtents.T0, yExtents.T0), plane.PointAt(xExtents.T0, yExtents.T1) },
                      { plane.PointAt(xExtents.T1, yExtents.T0), plane.PointAt(xExtents.T1, yExtents.T1) } }, xExtents, yExtents) { }
  }

  public partial class NurbsSurface : Surface
  {
    internal NurbsSurface(Point3d[,] grid, Interval u, Interval v) : base(grid, u, v) { }
  }

  public enum EdgeAdjacency { None, Naked, Interior, NonManifold }

  /// <summary>A Brep face: a grid surface, with an outline when it is a planar trimmed face.</summary>
  public partial class BrepFace : Surface
  {
    internal Polyline m_outline;
    internal BrepFace(Surface surface, Polyline outline) : base((Point3d[,])surface.m_grid.Clone(), surface.m_u, surface.m_v)
    {
      m_outline = outline == null ? null : new Polyline(outline);
    }
    internal override IEnumerable<Point3d> SpanPoints() => m_outline ?? base.SpanPoints();
    internal override void MapPoints(Func<Point3d, Point3d> map)
    {
      base.MapPoints(map);
      if (m_outline != null) for (int i = 0; i < m_outline.Count; i++) m_outline[i] = map(m_outline[i]);
    }
    public override Surface DuplicateSurface() => new Surface((Point3d[,])m_grid.Clone(), m_u, m_v);
    public bool IsPlanar() => m_outline != null || new PolylineCurve(m_grid.Cast<Point3d>()).IsPlanar();
    /// <summary>The closed boundary: the outline, or the grid's border.</summary>
    internal Polyline OuterLoop()
    {
      if (m_outline != null) return new Polyline(m_outline);
      int nu = m_grid.GetLength(0), nv = m_grid.GetLength(1);
      var loop = new Polyline();
      for (int i = 0; i < nu; i++) loop.Add(m_grid[i, 0]);
      for (int j = 1; j < nv; j++) loop.Add(m_grid[nu - 1, j]);
      for (int i = nu - 2; i >= 0; i--) loop.Add(m_grid[i, nv - 1]);
      for (int j = nv - 2; j >= 0; j--) loop.Add(m_grid[0, j]);
      return loop;
    }
    public Brep DuplicateFace(bool duplicateMeshes) => new Brep(new[] { this });
  }

  public partial class BrepEdge : Curve
  {
    internal BrepEdge(IEnumerable<Point3d> points, int valence) : base(points) { m_valence = valence; }
    readonly int m_valence;
    public EdgeAdjacency Valence => m_valence == 1 ? EdgeAdjacency.Naked : m_valence == 2 ? EdgeAdjacency.Interior : EdgeAdjacency.NonManifold;
  }

  /// <summary>A list of faces; its edges are the faces' boundary segments, shared ones counted once.</summary>
  public partial class Brep : GeometryBase
  {
    internal readonly List<BrepFace> m_faces = new List<BrepFace>();
    internal Brep(IEnumerable<BrepFace> faces) { foreach (var f in faces) m_faces.Add(new BrepFace(f, f.m_outline)); }
    public Brep() { }
    internal override IEnumerable<Point3d> SpanPoints() => m_faces.SelectMany(f => f.SpanPoints());
    internal override void MapPoints(Func<Point3d, Point3d> map) { foreach (var f in m_faces) f.MapPoints(map); }
    public override GeometryBase Duplicate() => DuplicateBrep();
    public Brep DuplicateBrep() => new Brep(m_faces);
    public IList<BrepFace> Faces => m_faces.AsReadOnly();
    public bool IsValid => m_faces.Count > 0;
    public void Append(Brep other) { foreach (var f in other.m_faces) m_faces.Add(new BrepFace(f, f.m_outline)); }

    /// <summary>Each boundary segment of every face, with the number of faces that share it.</summary>
    public IList<BrepEdge> Edges
    {
      get
      {
        const double tol = 1e-6;
        var segments = new List<Line>();
        foreach (var face in m_faces)
        {
          var loop = face.OuterLoop();
          for (int i = 0; i + 1 < loop.Count; i++)
            if (loop[i].DistanceTo(loop[i + 1]) > tol) segments.Add(new Line(loop[i], loop[i + 1]));
        }
        var edges = new List<BrepEdge>();
        var used = new bool[segments.Count];
        for (int i = 0; i < segments.Count; i++)
        {
          if (used[i]) continue;
          int valence = 1;
          for (int j = i + 1; j < segments.Count; j++)
          {
            if (used[j]) continue;
            var a = segments[i]; var b = segments[j];
            if ((a.From.DistanceTo(b.From) < tol && a.To.DistanceTo(b.To) < tol) || (a.From.DistanceTo(b.To) < tol && a.To.DistanceTo(b.From) < tol))
            { used[j] = true; valence++; }
          }
          edges.Add(new BrepEdge(new[] { segments[i].From, segments[i].To }, valence));
        }
        return edges;
      }
    }
    public bool IsSolid => m_faces.Count > 0 && Edges.All(e => e.Valence == EdgeAdjacency.Interior);

    public static Brep CreateFromBox(BoundingBox box) => CreateFromBox(box.GetCorners());
    public static Brep CreateFromBox(Box box) => CreateFromBox(box.GetCorners());
    /// <summary>Six planar faces from eight corners (bottom four, then top four), normals outward.</summary>
    public static Brep CreateFromBox(IEnumerable<Point3d> corners)
    {
      var c = corners.ToArray();
      int[][] quads = { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
      return new Brep(quads.Select(q => new BrepFace(Quad(c[q[0]], c[q[1]], c[q[3]], c[q[2]]), null)));
    }
    /// <summary>A one-cell surface: a at (0,0), b at (1,0), c at (0,1), d at (1,1).</summary>
    internal static Surface Quad(Point3d a, Point3d b, Point3d c, Point3d d) => new Surface(new[,] { { a, c }, { b, d } }, new Interval(0, 1), new Interval(0, 1));
    public static Brep CreateFromSurface(Surface surface) => new Brep(new[] { new BrepFace(surface, (surface as BrepFace)?.m_outline) });
  }

  public partial struct MeshFace
  {
    public MeshFace(int a, int b, int c) : this(a, b, c, c) { }
    public MeshFace(int a, int b, int c, int d) { A = a; B = b; C = c; D = d; }
    public int A { get; set; }
    public int B { get; set; }
    public int C { get; set; }
    public int D { get; set; }
    public bool IsTriangle => C == D;
    public bool IsQuad => C != D;
    public int[] Corners => IsQuad ? new[] { A, B, C, D } : new[] { A, B, C };
  }

  public partial class MeshVertexList : List<Point3d>
  {
    public new int Add(Point3d p) { base.Add(p); return Count - 1; }
    public int Add(double x, double y, double z) => Add(new Point3d(x, y, z));
  }

  public partial class MeshFaceList : List<MeshFace>
  {
    public int AddFace(int a, int b, int c) { Add(new MeshFace(a, b, c)); return Count - 1; }
    public int AddFace(int a, int b, int c, int d) { Add(new MeshFace(a, b, c, d)); return Count - 1; }
    public int AddFace(MeshFace face) { Add(face); return Count - 1; }
  }

  public partial class Mesh : GeometryBase
  {
    public MeshVertexList Vertices { get; } = new MeshVertexList();
    public MeshFaceList Faces { get; } = new MeshFaceList();
    internal override IEnumerable<Point3d> SpanPoints() => Vertices;
    internal override void MapPoints(Func<Point3d, Point3d> map) { for (int i = 0; i < Vertices.Count; i++) Vertices[i] = map(Vertices[i]); }
    public override GeometryBase Duplicate() => DuplicateMesh();
    public Mesh DuplicateMesh()
    {
      var m = new Mesh();
      m.Vertices.AddRange(Vertices);
      m.Faces.AddRange(Faces);
      return m;
    }
    public bool IsValid => Faces.Count > 0 && Faces.All(f => f.Corners.All(i => i >= 0 && i < Vertices.Count));
    public void Append(Mesh other)
    {
      int offset = Vertices.Count;
      Vertices.AddRange(other.Vertices);
      foreach (var f in other.Faces) Faces.Add(new MeshFace(f.A + offset, f.B + offset, f.C + offset, f.D + offset));
    }
    /// <summary>The face's normal by Newell's method, unit length.</summary>
    internal Vector3d FaceNormal(int faceIndex)
    {
      var corners = Faces[faceIndex].Corners.Select(i => Vertices[i]).ToArray();
      var polyline = new PolylineCurve(corners);
      polyline.TryGetPlane(out Plane plane);
      return plane.ZAxis;
    }
    /// <summary>Each undirected edge (lower index first) with the number of faces using it.</summary>
    internal Dictionary<Tuple<int, int>, int> EdgeUse()
    {
      var use = new Dictionary<Tuple<int, int>, int>();
      foreach (var f in Faces)
      {
        var c = f.Corners;
        for (int i = 0; i < c.Length; i++)
        {
          int a = c[i], b = c[(i + 1) % c.Length];
          var key = Tuple.Create(Math.Min(a, b), Math.Max(a, b));
          use[key] = use.TryGetValue(key, out int n) ? n + 1 : 1;
        }
      }
      return use;
    }
    public bool IsClosed => Faces.Count > 0 && EdgeUse().Values.All(n => n == 2);

    public static Mesh CreateFromBox(BoundingBox box, int xCount, int yCount, int zCount) => CreateFromBox(new Box(box), xCount, yCount, zCount);
    /// <summary>A closed quad mesh on the box's six sides, each side divided into a grid, normals outward.</summary>
    public static Mesh CreateFromBox(Box box, int xCount, int yCount, int zCount)
    {
      var mesh = new Mesh();
      var c = box.GetCorners();
      int[] counts = { Math.Max(1, xCount), Math.Max(1, yCount), Math.Max(1, zCount) };
      // each side: corner at (0,0), corner along s, corner along t, and the counts along s and t
      int[][] sides = { new[] { 0, 3, 1, 1, 0 }, new[] { 4, 5, 7, 0, 1 }, new[] { 0, 1, 4, 0, 2 }, new[] { 1, 2, 5, 1, 2 }, new[] { 2, 3, 6, 0, 2 }, new[] { 3, 0, 7, 1, 2 } };
      var index = new Dictionary<string, int>();
      foreach (var s in sides)
      {
        var o = c[s[0]]; var ds = c[s[1]] - o; var dt = c[s[2]] - o;
        int ns = counts[s[3]], nt = counts[s[4]];
        Func<int, int, int> vertex = (i, j) =>
        {
          var p = o + ds * ((double)i / ns) + dt * ((double)j / nt);
          string key = p.ToString();
          if (!index.TryGetValue(key, out int k)) index[key] = k = mesh.Vertices.Add(p);
          return k;
        };
        for (int i = 0; i < ns; i++)
          for (int j = 0; j < nt; j++)
            mesh.Faces.AddFace(vertex(i, j), vertex(i + 1, j), vertex(i + 1, j + 1), vertex(i, j + 1));
      }
      return mesh;
    }
    public override string ToString() => "Mesh (" + Vertices.Count + " vertices, " + Faces.Count + " faces) " + GetBoundingBox(true);
  }
}
