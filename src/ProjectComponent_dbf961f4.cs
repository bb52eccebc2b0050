/*
 * A Grasshopper component whose solving, menu and viewport preview work all goes to the inherited
 * m_script object. Each override hands its arguments to the matching m_script method and does
 * nothing when m_script is null. Grasshopper calls BeforeSolveInstance once, then SolveInstance
 * for each data iteration, then AfterSolveInstance. Removing the component from a document hands
 * m_script to ProjectComponentPlugin.DisposeScript.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_dbf961f4 : ProjectComponent_Base
  {
    private static readonly string s_scriptData = null;
    private static readonly string s_scriptIconData = null;
    public override System.Guid ComponentGuid { get; } = new System.Guid("dbf961f4-2cdd-40a4-bedb-4cfeb8490192");
    /// <summary>
    /// Obsolete has no initializer, so it stays false.
    /// </summary>
    public override bool Obsolete { get; }
    public override GH_Exposure Exposure { get; } = GH_Exposure.primary;
    /// <summary>
    /// The first description is the component name and the second its nickname; the last two
    /// strings place it under the Zalritor tab in the Utils group.
    /// </summary>
    public ProjectComponent_dbf961f4() : base(s_scriptData, s_scriptIconData, @"Bounding Box", @"Bounding Box", @"Builds an oriented bounding box from Content and Plane, then computes its centroid. | Crea una caja envolvente orientada a partir de Content y Plane, y calcula su centroide.", @"Zalritor", @"Utils")
    {
    }
    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // The base menu items are added first, so script items follow them even when m_script is
      // null.
      if (m_script == null)
        return;
      m_script.AppendAdditionalMenuItems(this, menu);
    }
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager @as)
    {
    }
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager @as)
    {
    }
    protected override void BeforeSolveInstance()
    {
      if (m_script == null)
        return;
      m_script.BeforeSolve(this);
    }
    /// <summary>
    /// DA carries this iteration's inputs and outputs through to the script.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      if (m_script == null)
        return;
      m_script.Solve(this, DA);
    }
    protected override void AfterSolveInstance()
    {
      if (m_script == null)
        return;
      m_script.AfterSolve(this);
    }
    public override void RemovedFromDocument(GH_Document document)
    {
      // The script is handed over for disposal before the base removal runs.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }
    public override BoundingBox ClippingBox {
      get {
        // With no script, an empty box leaves nothing for the viewport to fit around.
        if (m_script == null)
          return BoundingBox.Empty;
        return m_script.GetClipBox(this);
      }
    }
    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;
      m_script.DrawWires(this, args);
    }
    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;
      m_script.DrawMeshes(this, args);
    }
  }
}
