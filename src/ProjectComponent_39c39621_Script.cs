/*
 * Projects a mesh along the plane's normal and outputs its outline as a polyline curve in that
 * plane. It warns when the mesh or plane is missing or invalid, or when no outline results.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>OutLayer Mesh: the mesh's outline seen along the plane's normal, lying in the plane.</summary>
  public sealed class ProjectComponent_39c39621_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Mesh", "Mesh to outline.");
      AddInput(component, "Plane", "Plane to project onto (world XY if none).", optional: true);
      AddOutput(component, "Outline", "The mesh's outline in the plane.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Mesh mesh = null;
      // WorldXY stays in place when the optional Plane input gives nothing.
      var plane = Plane.WorldXY;
      DA.GetData(0, ref mesh);
      DA.GetData(1, ref plane);
      if (mesh == null || !plane.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, mesh == null ? "Mesh is not a mesh." : "Plane is not valid.");
        return;
      }
      var outlines = mesh.GetOutlines(plane);
      if (outlines == null || outlines.Length == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "No outline found: the mesh has no face seen from the plane.");
        return;
      }
      // When the projection gives several outlines, only the first one is output.
      DA.SetData(0, outlines[0].ToPolylineCurve());
    }
  }
}
