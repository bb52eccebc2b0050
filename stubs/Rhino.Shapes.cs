// Plain stand-in for RhinoCommon's circles, spheres, curve frames and ruled surfaces (Rhino.Geometry).
// A circle is a 64-segment polyline; a sphere one face over a 32 x 16 longitude/latitude grid; a
// ruled surface joins the curves' points at each normalised vertex parameter of either curve.
using System;
using System.Linq;

namespace Rhino.Geometry
{
  public partial struct Circle
  {
    readonly Plane m_plane;
    readonly double m_radius;
    public Circle(Plane plane, double radius) { m_plane = plane; m_radius = radius; }
    public NurbsCurve ToNurbsCurve()
    {
      var circle = this;
      return new NurbsCurve(Enumerable.Range(0, 65).Select(i => circle.m_plane.PointAt(circle.m_radius * Math.Cos(i * Math.PI / 32), circle.m_radius * Math.Sin(i * Math.PI / 32))));
    }
  }

  public partial struct Sphere
  {
    readonly Point3d m_center;
    readonly double m_radius;
    public Sphere(Point3d center, double radius) { m_center = center; m_radius = radius; }
    /// <summary>u: longitude 0 to 2 pi, v: latitude -pi/2 to pi/2; normals outward.</summary>
    public Brep ToBrep()
    {
      var grid = new Point3d[33, 17];
      for (int i = 0; i < 33; i++)
        for (int j = 0; j < 17; j++)
        {
          double u = i * Math.PI / 16, v = (j - 8) * Math.PI / 16;
          grid[i, j] = m_center + new Vector3d(Math.Cos(u) * Math.Cos(v), Math.Sin(u) * Math.Cos(v), Math.Sin(v)) * m_radius;
        }
      return Brep.CreateFromSurface(new NurbsSurface(grid, new Interval(0, 2 * Math.PI), new Interval(-Math.PI / 2, Math.PI / 2)));
    }
  }

  public partial class Curve
  {
    /// <summary>The curve is a polyline already: a polyline through its own vertices.</summary>
    public PolylineCurve ToPolyline(double tolerance, double angleTolerance, double minimumLength, double maximumLength) => new PolylineCurve(m_points);

    /// <summary>The plane through the point at t whose normal is the tangent there.</summary>
    public bool PerpendicularFrameAt(double t, out Plane plane)
    {
      plane = new Plane(PointAt(t), TangentAt(t));
      return plane.IsValid;
    }
  }

  public partial class NurbsSurface
  {
    /// <summary>u runs along the curves, v from curveA (0) to curveB (1).</summary>
    public static NurbsSurface CreateRuledSurface(Curve curveA, Curve curveB)
    {
      var fractions = new[] { curveA, curveB }.SelectMany(c => Enumerable.Range(0, c.PointCount).Select(i => Math.Round((double)i / (c.PointCount - 1), 12)))
        .Distinct().OrderBy(f => f).ToArray();
      var grid = new Point3d[fractions.Length, 2];
      for (int k = 0; k < fractions.Length; k++)
      {
        grid[k, 0] = curveA.PointAt(curveA.Domain.ParameterAt(fractions[k]));
        grid[k, 1] = curveB.PointAt(curveB.Domain.ParameterAt(fractions[k]));
      }
      return new NurbsSurface(grid, new Interval(0, 1), new Interval(0, 1));
    }
  }
}
