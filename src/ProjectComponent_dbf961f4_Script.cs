/*
 * Encloses a list of geometry in one box aligned with a plane. Each item's box is measured in the
 * plane's own coordinates and merged, and the merged extents are mapped back onto the plane as a
 * Box. The box and its centre are the outputs.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Bounding Box: the union of the content's boxes in the plane, and its centre.</summary>
  public sealed class ProjectComponent_dbf961f4_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Content", "Geometry to enclose.", GH_ParamAccess.list);
      AddInput(component, "Plane", "Plane of the box (world XY if none).", optional: true);
      AddOutput(component, "Box", "Box enclosing the content, aligned with the plane.");
      AddOutput(component, "Centroid", "Centre of the box.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var content = new List<GeometryBase>();
      var plane = Plane.WorldXY;
      DA.GetDataList(0, content);
      // When Plane is not supplied, the world XY default set above is kept.
      DA.GetData(1, ref plane);
      if (content.Count == 0 || !plane.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, content.Count == 0 ? "Content holds no geometry." : "Plane is not valid.");
        return;
      }
      var local = BoundingBox.Empty;
      foreach (var geometry in content)
        local.Union(geometry.GetBoundingBox(plane));
      // The Box constructor puts the local intervals back on the plane, so the output sits in
      // world space even though the extents were measured locally.
      var box = new Box(plane, new Interval(local.Min.X, local.Max.X), new Interval(local.Min.Y, local.Max.Y), new Interval(local.Min.Z, local.Max.Z));
      DA.SetData(0, box);
      DA.SetData(1, box.Center);
    }
  }
}
