/*
 * A Grasshopper component whose menu, solve, and viewport preview calls are forwarded to the
 * script object in m_script, with each call skipped when that object is null. The constructor
 * gives the base class the script and icon data, display names, description and category strings.
 * It registers no parameters of its own. When the component is removed, the script goes to the
 * plugin for disposal before the base removal runs.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_871ea1bd : ProjectComponent_Base
  {
    private static readonly string s_scriptData = null;
    private static readonly string s_scriptIconData = null;
    public override bool Obsolete => false;

    /// <summary>
    /// Grasshopper matches saved components to their type by this fixed Guid, so changing it breaks
    /// loading of existing definitions.
    /// </summary>
    public override Guid ComponentGuid => new Guid("871ea1bd-b1f4-4f05-9478-bf86727baa3d");
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    public ProjectComponent_871ea1bd()
      : base(s_scriptData, s_scriptIconData, @"SubD to Brep", @"SubD to Brep", @"En Converts a SubD object into a Brep with configurable options | Es Convierte un objeto SubD en Brep con opciones configurables", @"Cacomixtle", @"BrepsOps")
    {
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      // Base menu items are added first, so the script's items come after them.
      base.AppendAdditionalComponentMenuItems(menu);

      if( m_script == null )
        return;

      m_script.AppendAdditionalMenuItems (this, menu);
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
    }

    protected override void BeforeSolveInstance ()
    {
      if( m_script == null )
        return;

      m_script.BeforeSolve(this);
    }

    protected override void SolveInstance (IGH_DataAccess DA)
    {
      if( m_script == null )
        return;

      m_script.Solve(this, DA);
    }

    protected override void AfterSolveInstance ()
    {
      if( m_script == null )
        return;

      m_script.AfterSolve(this);
    }

    public override void RemovedFromDocument (GH_Document document)
    {
      // The script is disposed while the component is still attached, before the base removal
      // runs.
      ProjectComponentPlugin.DisposeScript(this, m_script);

      base.RemovedFromDocument(document);
    }

    public override BoundingBox ClippingBox
    {
      get
      {
        // With no script, the empty box adds nothing to the preview clipping bounds.
        if( m_script == null )
          return BoundingBox.Empty;

        return m_script.GetClipBox(this);
      }
    }

    public override void DrawViewportWires (IGH_PreviewArgs args)
    {
      if( m_script == null )
        return;

      m_script.DrawWires(this, args);
    }

    public override void DrawViewportMeshes (IGH_PreviewArgs args)
    {
      if( m_script == null )
        return;

      m_script.DrawMeshes(this, args);
    }
  }
}
