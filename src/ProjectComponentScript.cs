using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Base of the components' scripts: the hooks the wrappers call. By default a script previews
  /// its component's output geometry, curves as wires and Breps and meshes shaded, and gives their
  /// bounding box as the clipping box.
  /// </summary>
  public abstract class ProjectComponentScript
  {
    readonly List<GeometryBase> m_preview = new List<GeometryBase>();

    /// <summary>The component's script data, as the wrapper holds it.</summary>
    public string ScriptData { get; internal set; }

    /// <summary>Registers the component's inputs and outputs.</summary>
    public abstract void Register(GH_Component component);

    public virtual void BeforeSolve(GH_Component component) { }

    public abstract void Solve(GH_Component component, IGH_DataAccess DA);

    /// <summary>Keeps the output geometry of the solution for the preview.</summary>
    public virtual void AfterSolve(GH_Component component)
    {
      m_preview.Clear();
      foreach (var item in component.Params.Output.SelectMany(p => p.VolatileData))
        if (item is Surface surface)
          m_preview.Add(Brep.CreateFromSurface(surface));
        else if (item is GeometryBase geometry)
          m_preview.Add(geometry);
        else if (GH_Convert.ToGeometry(item, typeof(GeometryBase)) is GeometryBase converted)
          m_preview.Add(converted);
    }

    public void AppendAdditionalMenuItems(GH_Component component, ToolStripDropDown menu) => AppendAdditionalMenuItems(menu, component);

    public virtual void AppendAdditionalMenuItems(ToolStripDropDown menu, GH_Component component) { }

    public virtual BoundingBox GetClipBox(GH_Component component)
    {
      var box = BoundingBox.Empty;
      foreach (var geometry in m_preview)
        box.Union(geometry.GetBoundingBox(false));
      return box;
    }

    public virtual void DrawWires(GH_Component component, IGH_PreviewArgs args)
    {
      foreach (var geometry in m_preview)
      {
        if (geometry is Curve curve) args.Display.DrawCurve(curve, args.WireColour);
        else if (geometry is Brep brep) args.Display.DrawBrepWires(brep, args.WireColour);
        else if (geometry is Mesh mesh) args.Display.DrawMeshWires(mesh, args.WireColour);
        else if (geometry is Point point) args.Display.DrawPoint(point.Location, args.WireColour);
      }
    }

    public virtual void DrawMeshes(GH_Component component, IGH_PreviewArgs args)
    {
      foreach (var geometry in m_preview)
      {
        if (geometry is Brep brep) args.Display.DrawBrepShaded(brep, args.ShadeMaterial);
        else if (geometry is Mesh mesh) args.Display.DrawMeshShaded(mesh, args.ShadeMaterial);
      }
    }

    /// <summary>Releases what the script holds; a disposed script previews nothing.</summary>
    public virtual void Dispose()
    {
      m_preview.Clear();
    }

    protected static void AddInput(GH_Component component, string name, string description, GH_ParamAccess access = GH_ParamAccess.item, bool optional = false)
    {
      component.Params.RegisterInputParam(new Param_GenericObject { Name = name, NickName = name, Description = description, Access = access, Optional = optional });
    }

    protected static void AddOutput(GH_Component component, string name, string description, GH_ParamAccess access = GH_ParamAccess.item)
    {
      component.Params.RegisterOutputParam(new Param_GenericObject { Name = name, NickName = name, Description = description, Access = access });
    }
  }
}
