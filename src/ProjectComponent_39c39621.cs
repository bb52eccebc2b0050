/*
 * A Grasshopper component that does no geometry work itself: menu building, each solve phase,
 * preview clipping and viewport drawing are all forwarded to the inherited m_script object through
 * dynamic calls. Every forwarding member first checks m_script for null and then does nothing, or
 * returns an empty box. When the component leaves the document, the script is handed to the plugin
 * for disposal before base removal runs.
 */
using System;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Display;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_39c39621 : ProjectComponent_Base
  {
    private static readonly string s_scriptData = null;
    private static readonly string s_scriptIconData = null;
    public override bool Obsolete { get; }
    public override Guid ComponentGuid { get; } = new Guid("39c39621-5834-48fb-9b97-2675f15c0103");
    public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

    /// <summary>
    /// Hands the script and icon data fields to the base, along with the name, nickname,
    /// description, category and subcategory strings.
    /// </summary>
    public ProjectComponent_39c39621() : base(s_scriptData, s_scriptIconData, "OutLayer Mesh", "OutLayer Mesh", "Extract the first outline polyline of a mesh on a given plane. | Extrae la primera polilinea de contorno de una malla sobre un plano dado.", "Zalritor", "Utils") { }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);

      if (m_script == null)
        return;

      // Dynamic binding resolves AppendAdditionalMenuItems on the runtime type of m_script, so a
      // missing member throws only when this call runs.
      dynamic script = m_script;
      script.AppendAdditionalMenuItems(menu, this);
    }

    /// <summary>
    /// No parameters are registered in this class.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager server) { }
    protected override void RegisterOutputParams(GH_OutputParamManager server) { }

    protected override void BeforeSolveInstance()
    {
      if (m_script == null)
        return;

      dynamic script = m_script;
      script.BeforeSolve(this);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      if (m_script == null)
        return;

      dynamic script = m_script;
      script.Solve(this, DA);
    }

    protected override void AfterSolveInstance()
    {
      if (m_script == null)
        return;

      dynamic script = m_script;
      script.AfterSolve(this);
    }

    public override void RemovedFromDocument(GH_Document document)
    {
      // Unlike the other members, this passes m_script without a null check.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    public override BoundingBox ClippingBox
    {
      get
      {
        if (m_script == null)
          return BoundingBox.Empty;

        dynamic script = m_script;
        return script.GetClipBox(this);
      }
    }

    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;

      dynamic script = m_script;
      script.DrawWires(this, args);
    }

    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;

      dynamic script = m_script;
      // Shaded meshes are drawn by a separate script call from the wires.
      script.DrawMeshes(this, args);
    }
  }
}
