// Stand-in for RhinoCommon's loft (Brep.CreateFromLoft, LoftType) and Curve.Trim. Loft: the curves,
// resampled at equal lengths to a common point count (the most vertices any has), are the rows of one
// grid face, section k at v = k. Straight and Developable rule between consecutive sections; Normal,
// Loose, Tight and Uniform add three rows per span on a uniform Catmull-Rom spline through the
// sections. Set start/end points are rows of one point; Closed lofts back to the first section.
// Trim: the polyline between two parameters of an open range (t0 < t1), else null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public enum LoftType { Normal, Loose, Tight, Straight, Developable, Uniform }

  public partial class Brep
  {
    public static Brep[] CreateFromLoft(IEnumerable<Curve> curves, Point3d start, Point3d end, LoftType loftType, bool closed)
    {
      var sections = curves.Where(c => c != null && c.IsValid).ToList();
      int n = sections.Count < 2 ? 0 : sections.Max(c => c.PointCount);
      if (n < 2) return new Brep[0];
      var rows = sections.Select(c => Enumerable.Range(0, n).Select(i => { c.NormalizedLengthParameter((double)i / (n - 1), out double t); return c.PointAt(t); }).ToArray()).ToList();
      if (start.IsValid) rows.Insert(0, Enumerable.Repeat(start, n).ToArray());
      if (end.IsValid) rows.Add(Enumerable.Repeat(end, n).ToArray());
      if (closed) rows.Add(rows[0]);
      int k = rows.Count - 1, sub = loftType == LoftType.Straight || loftType == LoftType.Developable ? 1 : 4;
      // the row before the first and after the last: wrapped when closed, else reflected
      Func<int, int, Point3d> at = (r, i) => closed ? rows[(r % k + k) % k][i]
        : r < 0 ? rows[0][i] * 2 + rows[1][i] * -1 : r > k ? rows[k][i] * 2 + rows[k - 1][i] * -1 : rows[r][i];
      var grid = new Point3d[n, k * sub + 1];
      for (int j = 0; j <= k * sub; j++)
      {
        int r = Math.Min(j / sub, k - 1);
        double s = (double)j / sub - r, s2 = s * s, s3 = s2 * s;
        for (int i = 0; i < n; i++)
          grid[i, j] = at(r - 1, i) * (0.5 * (-s + 2 * s2 - s3)) + at(r, i) * (0.5 * (2 - 5 * s2 + 3 * s3))
                     + at(r + 1, i) * (0.5 * (s + 4 * s2 - 3 * s3)) + at(r + 2, i) * (0.5 * (s3 - s2));
      }
      return new[] { new Brep(new[] { new BrepFace(new Surface(grid, new Interval(0, n - 1), new Interval(0, k)), null) }) };
    }
  }

  public partial class Curve
  {
    public Curve Trim(double t0, double t1)
    {
      t0 = Math.Max(t0, Domain.T0); t1 = Math.Min(t1, Domain.T1);
      if (!(t1 > t0)) return null;
      var points = new List<Point3d> { PointAt(t0) };
      for (int i = (int)Math.Floor(t0) + 1; i < t1; i++) points.Add(m_points[i]);
      points.Add(PointAt(t1));
      return new PolylineCurve(points);
    }
    public Curve Trim(Interval domain) => Trim(domain.T0, domain.T1);
  }
}
