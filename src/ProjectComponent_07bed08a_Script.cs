/*
 * Subtracts one mesh from another with RhinoCommon's mesh boolean difference and outputs the
 * resulting meshes as a list. When an input or the operation gives nothing, it warns and sets no
 * output.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Mesh Boolean Difference: MeshA minus MeshB.</summary>
  public sealed class ProjectComponent_07bed08a_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "MeshA", "Mesh to subtract from.");
      AddInput(component, "MeshB", "Mesh to subtract.");
      AddOutput(component, "Result", "MeshA minus MeshB.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Mesh a = null, b = null;
      // The short-circuit order reads each mesh before checking its IsValid, so a missing input is
      // reported before it could be dereferenced.
      if (!DA.GetData(0, ref a) || !DA.GetData(1, ref b) || !a.IsValid || !b.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "MeshA and MeshB must be valid meshes.");
        return;
      }
      var result = Mesh.CreateBooleanDifference(new[] { a }, new[] { b });
      if (result == null || result.Length == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, result == null ? "The meshes do not intersect." : "Nothing of MeshA is left.");
        return;
      }
      DA.SetDataList(0, result);
    }
  }
}
