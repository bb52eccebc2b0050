/*
 * Draws each class geometry shaded in its own colour instead of previewing outputs. Solve pairs
 * classes with colours by index and stores the pairs, and the clip box and the shaded preview both
 * read that stored list. The list is cleared before each solution and on disposal, and between
 * those points it grows with every Solve call.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Display;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Colour Classify by Curvature: previews each class (a mesh or Brep) shaded in the colour of the
  /// same index. Classes without a colour are not drawn.
  /// </summary>
  public sealed class ProjectComponent_2bdb6c7d_Script : ProjectComponentScript
  {
    /// <summary>
    /// Each entry is a mesh or Brep with its colour; Solve adds only these two kinds, and the cast
    /// in DrawMeshes relies on that.
    /// </summary>
    readonly List<KeyValuePair<GeometryBase, Color>> m_classes = new List<KeyValuePair<GeometryBase, Color>>();

    public override void Register(GH_Component component)
    {
      AddInput(component, "Classes", "One mesh or Brep per class.", GH_ParamAccess.list);
      AddInput(component, "Colours", "One colour per class.", GH_ParamAccess.list);
    }

    public override void BeforeSolve(GH_Component component) => m_classes.Clear();

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var classes = new List<GeometryBase>();
      var colours = new List<Color>();
      DA.GetDataList(0, classes);
      DA.GetDataList(1, colours);
      if (classes.Count == 0)
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "No classes to draw.");
      else if (colours.Count < classes.Count)
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"{classes.Count} classes but {colours.Count} colours: classes without a colour are not drawn.");
      // Pairing stops at the shorter list: with 3 classes and 2 colours, classes 0 and 1 are kept;
      // extra colours are ignored without a warning.
      for (int i = 0; i < classes.Count && i < colours.Count; i++)
        if (classes[i] is Mesh || classes[i] is Brep)
          m_classes.Add(new KeyValuePair<GeometryBase, Color>(classes[i], colours[i]));
        else
          component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Class {i} is neither a mesh nor a Brep.");
    }

    public override BoundingBox GetClipBox(GH_Component component)
    {
      var box = BoundingBox.Empty;
      foreach (var item in m_classes)
        box.Union(item.Key.GetBoundingBox(false));
      return box;
    }

    public override void DrawMeshes(GH_Component component, IGH_PreviewArgs args)
    {
      foreach (var item in m_classes)
      {
        // A new display material is made from the colour for each class on every draw.
        var material = new DisplayMaterial(item.Value);
        if (item.Key is Mesh mesh) args.Display.DrawMeshShaded(mesh, material);
        else args.Display.DrawBrepShaded((Brep)item.Key, material);
      }
    }

    public override void Dispose()
    {
      base.Dispose();
      m_classes.Clear();
    }
  }
}
