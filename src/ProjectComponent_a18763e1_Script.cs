/*
 * Quad-remeshes a Brep with Rhino's quad remesher, aiming for Count quads, and outputs that mesh
 * and a Brep rebuilt from it; a missing Brep, a Count below 1 or a failed remesh gives a warning
 * and no outputs.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Quad ReBrep: a quad remesh of the Brep with about Count quads, and a Brep from that mesh.</summary>
  public sealed class ProjectComponent_a18763e1_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Brep", "Brep to remesh.");
      AddInput(component, "Count", "Target number of quads.");
      AddOutput(component, "Mesh", "The quad mesh.");
      AddOutput(component, "Brep", "A Brep from the quad mesh.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Brep brep = null;
      int count = 0;
      DA.GetData(0, ref brep);
      DA.GetData(1, ref count);
      if (brep == null || count < 1)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, brep == null ? "Brep must be a Brep." : "Count must be at least 1.");
        return;
      }
      // TargetQuadCount is a goal for the remesher, so the mesh can hold more or fewer quads than
      // Count.
      var mesh = Mesh.QuadRemeshBrep(brep, new QuadRemeshParameters { TargetQuadCount = count });
      // A mesh with no faces is treated as failure, the same as null, so nothing empty is passed
      // on.
      if (mesh == null || mesh.Faces.Count == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The Brep could not be remeshed.");
        return;
      }
      DA.SetData(0, mesh);
      // Brep.CreateFromMesh is called with trimmedTriangles set to true, and its result is output
      // without a check.
      DA.SetData(1, Brep.CreateFromMesh(mesh, true));
    }
  }
}
