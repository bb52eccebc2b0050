/*
 * Offsets a mesh by Distance, in the mesh's normal direction or against it when Flip is true, and
 * can join the original and the offset into a solid. A missing or invalid mesh, a distance that is
 * not positive or a failed offset gives a message and no output.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Offset Mesh: offsets the mesh outward by Distance (inward with Flip), as a shell with Solidify.</summary>
  public sealed class ProjectComponent_c7e91227_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Mesh", "Mesh to offset.");
      AddInput(component, "Distance", "Offset distance.");
      AddInput(component, "Solidify", "Join the original and the offset into a solid.");
      AddInput(component, "Flip", "Offset the other way.");
      AddOutput(component, "Mesh", "The offset mesh.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Mesh mesh = null;
      double distance = 0;
      bool solidify = false, flip = false;
      // The mesh is checked first; when GetData fails, the short-circuit keeps IsValid from being
      // called on null.
      if (!DA.GetData(0, ref mesh) || !mesh.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Mesh must be a valid mesh.");
        return;
      }
      DA.GetData(1, ref distance);
      DA.GetData(2, ref solidify);
      DA.GetData(3, ref flip);
      // Distance must be positive because the direction comes only from Flip, not from the sign,
      // so a negative or zero distance is refused.
      if (distance <= 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Distance must be greater than 0.");
        return;
      }
      // The signed distance goes to Mesh.Offset: Distance 2 with Flip set becomes -2, which
      // offsets against the normals.
      var result = mesh.Offset(flip ? -distance : distance, solidify);
      // A null result is reported as an error, not a warning, because the inputs already passed
      // their checks.
      if (result == null)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The mesh could not be offset.");
        return;
      }
      DA.SetData(0, result);
    }
  }
}
