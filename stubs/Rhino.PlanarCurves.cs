// Plain stand-in for RhinoCommon's planar curve boolean and planar Breps (Rhino.Geometry).
// Boolean difference: the curves' points in curveA's plane (subtractors projected onto it) go to
// Clipper2's Clipper.Difference; its paths come back as closed polylines. Planar Breps: one face per
// closed planar curve, its outline the curve, its surface the curve's bounding rectangle in its
// plane; curves inside others do not become holes.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace Rhino.Geometry
{
  public partial class Curve
  {
    public static Curve[] CreateBooleanDifference(Curve curveA, IEnumerable<Curve> subtractors, double tolerance)
    {
      if (!curveA.IsClosed || !curveA.TryGetPlane(out Plane plane, tolerance)) return new Curve[0];
      Func<Curve, PathD> toPlane = c => new PathD(c.m_points.Select(p => { plane.ClosestParameter(p, out double x, out double y); return new PointD(x, y); }));
      int precision = (int)Math.Max(0, Math.Min(8, Math.Ceiling(-Math.Log10(tolerance))));
      var result = Clipper.Difference(new PathsD { toPlane(curveA) }, new PathsD(subtractors.Select(toPlane)), FillRule.NonZero, precision);
      return result.Select(path => (Curve)new PolylineCurve(path.Select(p => plane.PointAt(p.x, p.y)).Concat(new[] { plane.PointAt(path[0].x, path[0].y) }))).ToArray();
    }
  }

  public partial class Brep
  {
    public static Brep[] CreatePlanarBreps(IEnumerable<Curve> inputLoops, double tolerance)
    {
      var breps = new List<Brep>();
      foreach (var loop in inputLoops)
      {
        if (!loop.IsClosed || !loop.TryGetPlane(out Plane plane, tolerance)) continue;
        var box = loop.GetBoundingBox(plane, out Box _);
        var surface = new PlaneSurface(plane, new Interval(box.Min.X, box.Max.X), new Interval(box.Min.Y, box.Max.Y));
        breps.Add(new Brep(new[] { new BrepFace(surface, loop.m_points) }));
      }
      return breps.ToArray();
    }
  }
}
