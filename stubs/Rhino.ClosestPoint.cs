// Plain stand-in for RhinoCommon's closest-point queries on surfaces and Breps (Rhino.Geometry).
// Method: on each bilinear cell, Gauss-Newton steps from its centre clamped to the cell; the nearest
// cell wins. A Brep takes its nearest face (the first on a tie), searching a trimmed face's whole
// surface, not only inside its outline.
using System;

namespace Rhino.Geometry
{
  /// <summary>The Brep face a query found, by its index.</summary>
  public partial struct ComponentIndex
  {
    public int Index { get; internal set; }
  }

  public partial class Surface
  {
    public bool ClosestPoint(Point3d testPoint, out double u, out double v)
    {
      int nu = m_grid.GetLength(0), nv = m_grid.GetLength(1);
      double best = double.MaxValue;
      u = m_u.T0; v = m_v.T0;
      for (int i = 0; i + 1 < nu; i++)
        for (int j = 0; j + 1 < nv; j++)
        {
          Point3d a = m_grid[i, j], b = m_grid[i + 1, j], c = m_grid[i, j + 1], d = m_grid[i + 1, j + 1];
          double s = 0.5, r = 0.5;
          for (int k = 0; k < 20; k++)
          {
            var e = testPoint - (a * ((1 - s) * (1 - r)) + b * (s * (1 - r)) + c * ((1 - s) * r) + d * (s * r));
            Vector3d ps = (b - a) * (1 - r) + (d - c) * r, pr = (c - a) * (1 - s) + (d - b) * s;
            double g11 = ps * ps, g12 = ps * pr, g22 = pr * pr, det = g11 * g22 - g12 * g12;
            if (Math.Abs(det) < RhinoMath.ZeroTolerance) break;
            s = Math.Max(0, Math.Min(1, s + (g22 * (ps * e) - g12 * (pr * e)) / det));
            r = Math.Max(0, Math.Min(1, r + (g11 * (pr * e) - g12 * (ps * e)) / det));
          }
          double cu = m_u.ParameterAt((i + s) / (nu - 1)), cv = m_v.ParameterAt((j + r) / (nv - 1));
          double distance = PointAt(cu, cv).DistanceTo(testPoint);
          if (distance < best) { best = distance; u = cu; v = cv; }
        }
      return true;
    }
  }

  public partial class Brep
  {
    /// <summary>The nearest point on the nearest face, its face, parameters and normal; none past a positive maxDistance.</summary>
    public bool ClosestPoint(Point3d testPoint, out Point3d closestPoint, out ComponentIndex ci, out double s, out double t, double maxDistance, out Vector3d normal)
    {
      closestPoint = Point3d.Unset; ci = new ComponentIndex { Index = -1 }; s = t = 0; normal = Vector3d.Zero;
      double best = double.MaxValue;
      for (int i = 0; i < m_faces.Count; i++)
      {
        m_faces[i].ClosestPoint(testPoint, out double u, out double v);
        var p = m_faces[i].PointAt(u, v);
        if (p.DistanceTo(testPoint) < best)
        {
          best = p.DistanceTo(testPoint);
          closestPoint = p; ci = new ComponentIndex { Index = i }; s = u; t = v; normal = m_faces[i].NormalAt(u, v);
        }
      }
      return ci.Index >= 0 && (maxDistance <= 0 || best <= maxDistance);
    }
  }
}
