using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Display;

using RhinoCodePlatform.Rhino3D.Projects;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Component Holes-Guides Flange by Params
  /// </summary>
  public sealed partial class ProjectComponent_a408a04f : ProjectComponent_Base
  {
    /// <summary>
    /// Gets the component's plug-in implementation.
    /// </summary>
    public override Guid ComponentGuid { get; } = new Guid("a408a04f-c855-46a7-a35d-234add56dac5");


    /// <summary>
    /// Gets whether the component is considered "obsolete".
    /// </summary>
    public override bool Obsolete => false;


    /// <summary>
    /// Gets where the component shows up in the ribbon.
    /// </summary>
    public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

    /// <summary>
    /// The script source code.
    /// </summary>
    private static readonly string s_scriptData = "eyJwYXRoX2tpbmQiOiJhYnNvbHV0ZSIsInBhdGgiOiJDOlxQcm9jZXNhbWllbnRvXENhY29taXh0bGVcRGVza3RvcFxQZmlsZVwxRkxhbmdlU1xGbGFuZ2VPcHNcQ29tcG9uZW50XEhvbGVzLUd1aWRlcyBGbGFuZ2UgYnkgUGFyYW1zLnNldHVwLmdoeCJ9";

    /// <summary>
    /// The script icon.
    /// </summary>
    private static readonly string s_scriptIconData = "JPEG part27ddc6a8-237.jpg binary file skipped";

    /// <summary>
    /// Initialize a new instance of the Holes-Guides Flange by Params component.
    /// </summary>
    public ProjectComponent_a408a04f()
      : base(s_scriptData, s_scriptIconData, "Holes-Guides Flange by Params", "Holes-Guides Flange by Params", "Create alternating perforations and guide spheres from explicit curve parameters. | Crea perforaciones alternadas y esferas guia a partir de parametros explicitos sobre una curva.", "Zalritor", "FlangeOps")
    {
    }

    /// <summary>
    /// Build additional context menu items for this component.
    /// </summary>
    /// <param name="menu">The manu drop-down that items should be appended to.</param>
    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      // Base menu items are appended first so the script's items always follow the standard ones;
      // without a script only the base items appear.
      base.AppendAdditionalComponentMenuItems(menu);
      if (m_script is null) { return; }
      m_script.AppendAdditionalMenuItems(menu, this);
    }

    /// <summary>
    /// Set up all component input parameters.
    /// </summary>
    /// <param name="as">The parameter manager.</param>
    protected override void RegisterInputParams(GH_InputParamManager @as)
    {
    }

    /// <summary>
    /// Set up all component output parameters.
    /// </summary>
    /// <param name="as">The parameter manager.</param>
    protected override void RegisterOutputParams(GH_OutputParamManager @as)
    {
    }

    /// <summary>
    /// Invoked before solve instance.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      // Before, solve and after hooks each check m_script separately, so a script that is missing
      // skips all three stages consistently.
      if (m_script is null) { return; }
      m_script.BeforeSolve(this);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The Grasshopper data access wrapper.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // With no script loaded the solve does nothing, so every output stays empty instead of the
      // component throwing.
      if (m_script is null) { return; }
      m_script.Solve(this, DA);
    }

    /// <summary>
    /// Invoked after solve instance.
    /// </summary>
    protected override void AfterSolveInstance()
    {
      // After-solve runs once per solution after all SolveInstance calls, so per-iteration state
      // set by the script in Solve is available here.
      if (m_script is null) { return; }
      m_script.AfterSolve(this);
    }

    /// <summary>
    /// Invoked when this component is added or removed from a document.
    /// </summary>
    /// <param name="document">The current document.</param>
    public override void RemovedFromDocument(GH_Document document)
    {
      // Dispose the script before the base call so it is released while the component is still
      // being detached from the document; m_script may be null here and is passed as is.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    /// <summary>
    /// If this component returns a non-empty clipping box it will be included
    /// in the parent group geometric clipping box measurement. Only used
    /// if this component is a member of a local source group.
    /// </summary>
    public override BoundingBox ClippingBox =>
      m_script is null ? BoundingBox.Empty : m_script.GetClipBox(this);

    /// <summary>
    /// Draw preview wires for component.
    /// </summary>
    /// <param name="args">Preview arguments.</param>
    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      // Wire and mesh previews are both drawn by the script; with no script nothing is drawn, and
      // ClippingBox likewise returns BoundingBox.Empty so the component adds nothing to the
      // group's clipping box.
      if (m_script is null) { return; }
      m_script.DrawWires(this, args);
    }

    /// <summary>
    /// Draw preview meshes for component.
    /// </summary>
    /// <param name="args">Preview arguments.</param>
    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      if (m_script is null) { return; }
      m_script.DrawMeshes(this, args);
    }
  }
}
