/*
 * Resizes one geometry so that its bounding box, measured in the given plane, gets the X, Y and Z
 * sizes asked for. It scales a copy about the box's centre, with a separate factor for each of the
 * plane's axes.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Scale Desired: scales the geometry about its box centre in the plane so the box measures X, Y, Z;
  /// a direction in which the geometry has no extent is left unscaled.
  /// </summary>
  public sealed class ProjectComponent_0723ef17_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Geometry", "Geometry to scale.");
      AddInput(component, "Plane", "Plane of the bounding box (world XY if none).", optional: true);
      AddInput(component, "X", "Size wanted along the plane's X axis.");
      AddInput(component, "Y", "Size wanted along the plane's Y axis.");
      AddInput(component, "Z", "Size wanted along the plane's Z axis.");
      AddOutput(component, "Geometry", "The scaled geometry.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      GeometryBase geometry = null;
      var plane = Plane.WorldXY;
      double x = 0, y = 0, z = 0;
      DA.GetData(0, ref geometry);
      DA.GetData(1, ref plane);
      DA.GetData(2, ref x);
      DA.GetData(3, ref y);
      DA.GetData(4, ref z);
      if (geometry == null || !plane.IsValid || x <= 0 || y <= 0 || z <= 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, geometry == null ? "Geometry input is not geometry." : !plane.IsValid ? "Plane is not valid." : "X, Y and Z must be greater than 0.");
        return;
      }
      // The box is measured in plane coordinates, so its X, Y and Z intervals are extents along
      // the plane's axes; moving the plane's origin to the box centre keeps that centre fixed
      // during the scale.
      geometry.GetBoundingBox(plane, out Box box);
      plane.Origin = box.Center;
      var scaled = geometry.Duplicate();
      scaled.Transform(Transform.Scale(plane, Factor(x, box.X), Factor(y, box.Y), Factor(z, box.Z)));
      DA.SetData(0, scaled);
    }

    /// <summary>
    /// The factor is the wanted size over the current extent, so 2 over an extent of 4 gives 0.5; a
    /// zero extent, such as the Z of flat geometry, gives 1 instead of a division by zero.
    /// </summary>
    static double Factor(double size, Interval extent) => extent.Length > 0 ? size / extent.Length : 1;
  }
}
