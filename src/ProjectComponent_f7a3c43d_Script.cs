/*
 * Turns every face of every input mesh into a bilinear NURBS patch through the face's corner
 * vertices; when the meshes give no faces at all, there is a warning and no output.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Mesh to NURB: one surface patch through the corners of each mesh face.</summary>
  public sealed class ProjectComponent_f7a3c43d_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Mesh", "Meshes to convert.", GH_ParamAccess.list);
      AddOutput(component, "Patches", "One patch per mesh face.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var meshes = new List<Mesh>();
      DA.GetDataList(0, meshes);
      var patches = new List<NurbsSurface>();
      foreach (var mesh in meshes)
        foreach (var f in mesh.Faces)
          patches.Add(NurbsSurface.CreateFromCorners(mesh.Vertices[f.A], mesh.Vertices[f.B], mesh.Vertices[f.C], mesh.Vertices[f.D]));
      // This covers an empty input list as well as meshes with no faces, since in both cases no
      // patch is made.
      if (patches.Count == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Mesh holds no mesh faces.");
        return;
      }
      DA.SetDataList(0, patches);
    }
  }
}
