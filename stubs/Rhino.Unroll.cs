// Stand-in for RhinoCommon's Unroller: each planar face (its outline, or its grid's border) is laid
// flat by mapping its plane onto the world XY plane, the pieces side by side along X from x = 0 with a
// tenth of a piece's diagonal between them; a rigid map, so areas are kept. Non-planar faces are left out.
using System.Collections.Generic;

namespace Rhino.Geometry
{
  public partial class TextDot { }

  public partial class Unroller
  {
    readonly Brep m_brep;
    public Unroller(Brep brep) { m_brep = brep; }

    public Brep[] PerformUnroll(out Curve[] unrolledCurves, out Point3d[] unrolledPoints, out TextDot[] unrolledDots)
    {
      unrolledCurves = new Curve[0]; unrolledPoints = new Point3d[0]; unrolledDots = new TextDot[0];
      var pieces = new List<Brep>();
      double x = 0;
      foreach (var face in m_brep.m_faces)
      {
        var loop = new PolylineCurve(face.OuterLoop());
        if (!loop.TryGetPlane(out Plane plane)) continue;
        loop.Transform(Transform.PlaneToPlane(plane, Plane.WorldXY));
        var box = loop.GetBoundingBox(true);
        loop.Translate(new Vector3d(x - box.Min.X, -box.Min.Y, -box.Min.Z));
        box = loop.GetBoundingBox(true);
        x = box.Max.X + 0.1 * box.Diagonal.Length;
        var c = box.GetCorners();
        pieces.Add(new Brep(new[] { new BrepFace(Brep.Quad(c[0], c[1], c[3], c[2]), loop.m_points) }));
      }
      return pieces.ToArray();
    }
  }
}
