// Stand-in for RhinoCommon's Mesh.CreateBooleanDifference and Brep.CreateBooleanDifference.
// Plain method: each solid is a soup of planar polygons (mesh faces; Brep outlines or grid cells).
// Each polygon of A is split along the planes of B's polygons whose boxes touch it, and each of B's
// along A's, so no piece crosses the other's boundary. A piece of A is kept when the point just
// behind its centre lies outside B, a piece of B (reversed) when the points just either side of its
// centre both lie inside A; inside is an odd count of ray crossings. Coplanar faces so come out right.
// A result equal to A (the solids don't intersect) gives null; nothing left gives an empty array.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  static class PolygonBoolean
  {
    internal static T[] Difference<T>(IEnumerable<T> first, IEnumerable<T> second, Func<T, List<Point3d[]>> toSoup, Func<List<Point3d[]>, T> fromSoup, double tol)
    {
      var cutters = second.Where(s => s != null).Select(toSoup).ToList();
      bool changed = false;
      var result = new List<T>();
      foreach (var solid in first.Where(s => s != null))
      {
        var soup = toSoup(solid);
        foreach (var cutter in cutters) soup = Difference(soup, cutter, tol, ref changed);
        if (soup.Count > 0) result.Add(fromSoup(soup));
      }
      return changed ? result.ToArray() : null;
    }

    static List<Point3d[]> Difference(List<Point3d[]> a, List<Point3d[]> b, double tol, ref bool changed)
    {
      var result = new List<Point3d[]>();
      foreach (var piece in Split(a, b, tol))
        if (!Inside(b, Beside(piece, -tol))) result.Add(piece);
        else changed = true;
      foreach (var piece in Split(b, a, tol))
        if (Inside(a, Beside(piece, tol)) && Inside(a, Beside(piece, -tol)))
        {
          result.Add(piece.Reverse().ToArray());
          changed = true;
        }
      return result;
    }

    internal static Plane Frame(Point3d[] polygon)
    {
      new PolylineCurve(polygon).TryGetPlane(out Plane plane);
      return plane;
    }

    static Point3d Beside(Point3d[] polygon, double distance)
    {
      var plane = Frame(polygon);
      return plane.Origin + plane.ZAxis * distance;
    }

    static IEnumerable<Point3d[]> Split(List<Point3d[]> polygons, List<Point3d[]> by, double tol)
    {
      var cutters = by.Select(q => Tuple.Create(Frame(q), new BoundingBox(q))).ToList();
      foreach (var polygon in polygons)
      {
        var pieces = new List<Point3d[]> { polygon };
        foreach (var c in cutters)
          pieces = pieces.SelectMany(p => Touch(new BoundingBox(p), c.Item2, tol) ? Cut(p, c.Item1, tol) : new[] { p }).ToList();
        foreach (var piece in pieces) yield return piece;
      }
    }

    static bool Touch(BoundingBox x, BoundingBox y, double tol) =>
      x.Min.X <= y.Max.X + tol && y.Min.X <= x.Max.X + tol && x.Min.Y <= y.Max.Y + tol && y.Min.Y <= x.Max.Y + tol &&
      x.Min.Z <= y.Max.Z + tol && y.Min.Z <= x.Max.Z + tol;

    /// <summary>The parts of the polygon on either side of the plane; points within tol lie on both.</summary>
    static IEnumerable<Point3d[]> Cut(Point3d[] polygon, Plane plane, double tol)
    {
      var d = polygon.Select(p => plane.DistanceTo(p)).ToArray();
      if (d.All(x => x > -tol) || d.All(x => x < tol)) return new[] { polygon };
      var above = new List<Point3d>();
      var below = new List<Point3d>();
      for (int i = 0; i < polygon.Length; i++)
      {
        int j = (i + 1) % polygon.Length;
        if (d[i] >= -tol) above.Add(polygon[i]);
        if (d[i] <= tol) below.Add(polygon[i]);
        if ((d[i] > tol && d[j] < -tol) || (d[i] < -tol && d[j] > tol))
        {
          var x = polygon[i] + (polygon[j] - polygon[i]) * (d[i] / (d[i] - d[j]));
          above.Add(x);
          below.Add(x);
        }
      }
      return new[] { above.ToArray(), below.ToArray() }.Where(p => p.Length > 2);
    }

    /// <summary>Odd number of crossings of a ray in a skew direction with the polygons' fan triangles.</summary>
    static bool Inside(List<Point3d[]> soup, Point3d point)
    {
      var dir = new Vector3d(0.5432, 0.6135, 0.5731);
      int hits = 0;
      foreach (var p in soup)
        for (int i = 1; i + 1 < p.Length; i++)
        {
          Vector3d e1 = p[i] - p[0], e2 = p[i + 1] - p[0], h = Vector3d.CrossProduct(dir, e2), s = point - p[0];
          double det = e1 * h;
          if (Math.Abs(det) < 1e-15) continue;
          var q = Vector3d.CrossProduct(s, e1);
          double u = s * h / det, v = dir * q / det;
          if (u >= 0 && v >= 0 && u + v <= 1 && e2 * q / det > 0) hits++;
        }
      return hits % 2 == 1;
    }
  }

  public partial class Mesh
  {
    public static Mesh[] CreateBooleanDifference(IEnumerable<Mesh> firstSet, IEnumerable<Mesh> secondSet)
    {
      const double tol = 1e-6;
      return PolygonBoolean.Difference(firstSet, secondSet, m => m.Faces.Select(f => f.Corners.Select(i => m.Vertices[i]).ToArray()).ToList(), soup =>
      {
        var mesh = new Mesh();
        var index = new Dictionary<Tuple<double, double, double>, int>();
        foreach (var piece in soup)
        {
          var c = piece.Select(p =>
          {
            var key = Tuple.Create(Math.Round(p.X / tol), Math.Round(p.Y / tol), Math.Round(p.Z / tol));
            if (!index.TryGetValue(key, out int k)) index[key] = k = mesh.Vertices.Add(p);
            return k;
          }).ToArray();
          if (c.Length == 4) mesh.Faces.AddFace(c[0], c[1], c[2], c[3]);
          else for (int i = 1; i + 1 < c.Length; i++) mesh.Faces.AddFace(c[0], c[i], c[i + 1]);
        }
        return mesh;
      }, tol);
    }
  }

  public partial class Brep
  {
    /// <summary>Faces become outline polygons turned along their normals, or grid cells; pieces become planar trimmed faces.</summary>
    public static Brep[] CreateBooleanDifference(IEnumerable<Brep> firstBreps, IEnumerable<Brep> secondBreps, double tolerance)
    {
      return PolygonBoolean.Difference(firstBreps, secondBreps, brep =>
      {
        var soup = new List<Point3d[]>();
        foreach (var f in brep.m_faces)
          if (f.m_outline != null)
          {
            var loop = f.m_outline.Take(f.m_outline.Count - (f.m_outline.IsClosed ? 1 : 0)).ToArray();
            if (PolygonBoolean.Frame(loop).ZAxis * f.NormalAt(f.m_u.Mid, f.m_v.Mid) < 0) Array.Reverse(loop);
            soup.Add(loop);
          }
          else
            for (int i = 0; i + 1 < f.m_grid.GetLength(0); i++)
              for (int j = 0; j + 1 < f.m_grid.GetLength(1); j++)
                soup.Add(new[] { f.m_grid[i, j], f.m_grid[i + 1, j], f.m_grid[i + 1, j + 1], f.m_grid[i, j + 1] });
        return soup;
      }, soup =>
      {
        var result = new Brep();
        foreach (var piece in soup)
        {
          var plane = PolygonBoolean.Frame(piece);
          var local = new BoundingBox(piece.Select(p => { plane.RemapToPlaneSpace(p, out Point3d q); return q; }));
          var surface = new PlaneSurface(plane, new Interval(local.Min.X, local.Max.X), new Interval(local.Min.Y, local.Max.Y));
          result.m_faces.Add(new BrepFace(surface, new Polyline(piece) { piece[0] }));
        }
        return result;
      }, tolerance);
    }
  }
}
