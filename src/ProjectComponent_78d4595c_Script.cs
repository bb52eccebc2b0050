/*
 * Measures the world-axis size of a list of geometry: every item's world-aligned box is merged
 * into one, and that box's diagonal gives the X, Y and Z extents, with 0 for each and a remark
 * when nothing usable came in.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Dim Box: the world-axis extents of the geometry's union bounding box; 0 each for none.</summary>
  public sealed class ProjectComponent_78d4595c_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Geo", "Geometry to measure.", GH_ParamAccess.list, optional: true);
      AddOutput(component, "X", "Extent along world X.");
      AddOutput(component, "Y", "Extent along world Y.");
      AddOutput(component, "Z", "Extent along world Z.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var geometry = new List<GeometryBase>();
      DA.GetDataList(0, geometry);
      // BoundingBox.Empty is invalid, so the box stays invalid only while the list is empty.
      var box = BoundingBox.Empty;
      foreach (var item in geometry)
        box.Union(item.GetBoundingBox(true));
      // Traced: boxes (0,0,0)–(1,2,0) and (3,0,0)–(4,1,5) union to (0,0,0)–(4,2,5), whose diagonal
      // (4,2,5) gives X 4, Y 2, Z 5.
      var size = box.IsValid ? box.Diagonal : Vector3d.Zero;
      if (!box.IsValid)
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "No geometry: the extents are 0.");
      DA.SetData(0, size.X);
      DA.SetData(1, size.Y);
      DA.SetData(2, size.Z);
    }
  }
}
