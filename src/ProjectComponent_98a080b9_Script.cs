using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Bake Geometry to Layer: adds the geometry to the active document on the layer path, creating
  /// the missing layers parents first; while the document still holds every id it baked, it bakes
  /// nothing new and outputs those ids.
  /// </summary>
  public sealed class ProjectComponent_98a080b9_Script : ProjectComponentScript
  {
    /// <summary>The ids baked in each iteration of the solution.</summary>
    readonly Dictionary<int, List<Guid>> m_baked = new Dictionary<int, List<Guid>>();

    public override void Register(GH_Component component)
    {
      AddInput(component, "geometry", "Geometry to bake.", GH_ParamAccess.list);
      AddInput(component, "target_layer", "Target layer path (e.g. 'Cacomixtle::Demo').");
      AddInput(component, "bake", "Bake?");
      AddOutput(component, "baked_ids", "Baked GUIDs. While the document still has them, the component does not re-bake.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var geometry = new List<GeometryBase>();
      string path = null;
      bool bake = false;
      DA.GetDataList(0, geometry);
      DA.GetData(1, ref path);
      DA.GetData(2, ref bake);
      if (string.IsNullOrWhiteSpace(path) || geometry.Count == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, geometry.Count == 0 ? "No geometry to bake." : "Target layer is empty.");
        return;
      }
      if (!bake)
        return;
      var doc = RhinoDoc.ActiveDoc;
      if (m_baked.TryGetValue(DA.Iteration, out var baked) && baked.All(id => doc.Objects.FindId(id) != null))
      {
        DA.SetDataList(0, baked);
        return;
      }
      int layer = FindOrAddLayer(doc, path);
      if (layer < 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not create layer " + path + ".");
        return;
      }
      var attributes = new ObjectAttributes { LayerIndex = layer };
      m_baked[DA.Iteration] = baked = geometry.Select(g => doc.Objects.Add(g, attributes)).ToList();
      DA.SetDataList(0, baked);
    }

    /// <summary>The index of the layer at the path, adding it and any missing parents.</summary>
    static int FindOrAddLayer(RhinoDoc doc, string path)
    {
      int index = doc.Layers.FindByFullPath(path, -1);
      if (index >= 0)
        return index;
      int split = path.LastIndexOf("::", StringComparison.Ordinal);
      var layer = new Layer { Name = path.Substring(split < 0 ? 0 : split + 2) };
      if (split >= 0)
      {
        int parent = FindOrAddLayer(doc, path.Substring(0, split));
        if (parent < 0)
          return -1;
        layer.ParentLayerId = doc.Layers[parent].Id;
      }
      return doc.Layers.Add(layer);
    }
  }
}
