/*
 * Reorients one piece of geometry by three points. The plane through A, B and C is mapped onto a
 * world-aligned plane at the centre of the geometry's bounding box, and a transformed copy is
 * output. Missing geometry or three points in a line give a warning and no output.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Orient by Points: maps the plane through A, B, C onto the world axes at the geometry's centroid.</summary>
  public sealed class ProjectComponent_f2de4298_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Geometry", "Geometry to orient.");
      AddInput(component, "A", "Origin of the source plane.");
      AddInput(component, "B", "Point on the source plane's X axis.");
      AddInput(component, "C", "Point towards the source plane's Y axis.");
      AddOutput(component, "Geometry", "The oriented geometry.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      GeometryBase geometry = null;
      Point3d a = Point3d.Origin, b = Point3d.Origin, c = Point3d.Origin;
      DA.GetData(0, ref geometry);
      DA.GetData(1, ref a);
      DA.GetData(2, ref b);
      DA.GetData(3, ref c);
      // The plane takes A as its origin and its X axis towards B, with C giving the side of the Y
      // axis; three points on one line make an invalid plane.
      var source = new Plane(a, b, c);
      if (geometry == null || !source.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, geometry == null ? "Geometry input is not geometry." : "A, B and C must not lie on one line.");
        return;
      }
      var target = Plane.WorldXY;
      // The target origin is the centre of the geometry's world-aligned bounding box, not an area
      // or volume centroid.
      target.Origin = geometry.GetBoundingBox(true).Center;
      // The transform is applied to a duplicate, so the input geometry is never changed.
      var oriented = geometry.Duplicate();
      // PlaneToPlane sends A to the box centre, the direction from A to B onto world X and the
      // plane's normal onto world Z.
      oriented.Transform(Transform.PlaneToPlane(source, target));
      DA.SetData(0, oriented);
    }
  }
}
