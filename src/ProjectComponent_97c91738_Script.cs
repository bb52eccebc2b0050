/*
 * Builds a cutting plane: world XY is moved to Origin and then turned about the world Y, X and Z
 * axes, in that order. The component outputs that plane, a SizeX by SizeY surface centred on
 * Origin and the plane's Z axis as the normal.
 */
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Cutter Plane: the world XY plane at Origin rotated about Y, X and Z, a surface on it and its normal.</summary>
  public sealed class ProjectComponent_97c91738_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Origin", "Origin of the plane.");
      AddInput(component, "AngleA", "Rotation about the world Y axis, in degrees.", optional: true);
      AddInput(component, "AngleB", "Rotation about the world X axis, in degrees.", optional: true);
      AddInput(component, "AngleC", "Rotation about the world Z axis, in degrees.", optional: true);
      AddInput(component, "SizeX", "Width of the surface along the plane's X axis.");
      AddInput(component, "SizeY", "Height of the surface along the plane's Y axis.");
      AddOutput(component, "Plane", "The rotated plane.");
      AddOutput(component, "Surface", "Surface SizeX by SizeY centred on Origin.");
      AddOutput(component, "Normal", "The surface's normal.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var origin = Point3d.Origin;
      // Angles that are not supplied stay 0 and give no rotation.
      double a = 0, b = 0, c = 0, sizeX = 0, sizeY = 0;
      DA.GetData(0, ref origin);
      DA.GetData(1, ref a);
      DA.GetData(2, ref b);
      DA.GetData(3, ref c);
      DA.GetData(4, ref sizeX);
      DA.GetData(5, ref sizeY);
      // Sizes are checked before the plane is built, so a bad size gives only the warning and no
      // outputs.
      if (sizeX <= 0 || sizeY <= 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "SizeX and SizeY must be greater than 0.");
        return;
      }
      var plane = Plane.WorldXY;
      plane.Origin = origin;
      // Each Rotate turns the plane about an axis through its own origin, so Origin never moves;
      // the order matters, since 90° about Y then 90° about X ends in a different plane than the
      // same turns taken the other way round.
      plane.Rotate(RhinoMath.ToRadians(a), Vector3d.YAxis);
      plane.Rotate(RhinoMath.ToRadians(b), Vector3d.XAxis);
      plane.Rotate(RhinoMath.ToRadians(c), Vector3d.ZAxis);
      DA.SetData(0, plane);
      // Intervals symmetric about 0 in plane coordinates centre the surface on Origin: SizeX 4 and
      // SizeY 2 give u from -2 to 2 and v from -1 to 1.
      DA.SetData(1, new PlaneSurface(plane, new Interval(-sizeX / 2, sizeX / 2), new Interval(-sizeY / 2, sizeY / 2)));
      // The plane's Z axis is the normal of the PlaneSurface built on it, so it is a unit vector
      // that follows all three rotations.
      DA.SetData(2, plane.ZAxis);
    }
  }
}
