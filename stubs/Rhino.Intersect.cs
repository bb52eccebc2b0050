// Plain stand-in for RhinoCommon's intersections (Rhino.Geometry.Intersect).
// Plane-plane: the line along the cross product of the normals, through the point on both planes
// nearest the first origin. Curve-plane: signed distances of the polyline's vertices to the plane;
// a vertex within tolerance is a hit, and a segment whose ends lie on opposite sides is cut where
// the distance interpolates to zero.
using System;
using System.Collections.Generic;

namespace Rhino.Geometry.Intersect
{
  public partial class IntersectionEvent
  {
    public Point3d PointA { get; internal set; }
  }

  public partial class CurveIntersections : List<IntersectionEvent> { }

  public static partial class Intersection
  {
    public static bool PlanePlane(Plane planeA, Plane planeB, out Line intersectionLine)
    {
      Vector3d a = planeA.ZAxis, b = planeB.ZAxis, direction = Vector3d.CrossProduct(a, b);
      intersectionLine = new Line();
      if (!direction.Unitize()) return false;
      // the point planeA.Origin + x a + y b on both planes (unit normals a and b)
      double ab = a * b, db = (planeB.Origin - planeA.Origin) * b, det = 1 - ab * ab;
      var point = planeA.Origin + a * (-db * ab / det) + b * (db / det);
      intersectionLine = new Line(point, point + direction);
      return true;
    }

    /// <summary>The curve's crossings with the plane, or null when there are none.</summary>
    public static CurveIntersections CurvePlane(Curve curve, Plane plane, double tolerance)
    {
      var result = new CurveIntersections();
      curve.TryGetPolyline(out Polyline points);
      int count = curve.IsClosed ? points.Count - 1 : points.Count;
      Func<int, double> distance = i => plane.DistanceTo(points[i]);
      for (int i = 0; i < count; i++)
      {
        if (Math.Abs(distance(i)) <= tolerance)
          result.Add(new IntersectionEvent { PointA = points[i] });
        else if (i + 1 < points.Count && Math.Abs(distance(i + 1)) > tolerance && distance(i) * distance(i + 1) < 0)
          result.Add(new IntersectionEvent { PointA = points.PointAt(i + distance(i) / (distance(i) - distance(i + 1))) });
      }
      return result.Count == 0 ? null : result;
    }
  }
}
