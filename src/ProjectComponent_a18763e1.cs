/*
 * A Grasshopper component that passes its solve, menu and preview hooks to the script object
 * m_script from the base class, handing itself to each call. When m_script is null, every hook
 * except the base menu step does nothing, and ClippingBox reports an empty box. Grasshopper calls
 * BeforeSolveInstance, then SolveInstance, then AfterSolveInstance, and each is passed to the
 * script in that order. Removing the component from a document passes the script to
 * ProjectComponentPlugin.DisposeScript.
 */
#pragma warning disable CS1591
#pragma warning disable SA1650
#pragma warning disable SA1649
#pragma warning disable SA1648

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{

  public sealed class ProjectComponent_a18763e1 : ProjectComponent_Base
  {
    public override bool Obsolete => false;

    /// <summary>
    /// Grasshopper uses this fixed GUID to match saved instances to this class, so changing it
    /// stops existing definitions from finding the component.
    /// </summary>
    public override System.Guid ComponentGuid { get; } = new System.Guid("a18763e1-0096-42c4-b8bd-7416cabf3ae2");

    public override Grasshopper.Kernel.GH_Exposure Exposure { get; } = Grasshopper.Kernel.GH_Exposure.primary;

    static readonly string s_scriptData = null;

    static readonly string s_scriptIconData = null;

    /// <summary>
    /// Both static data fields are null here. They go to the base constructor together with the
    /// five label strings.
    /// </summary>
    public ProjectComponent_a18763e1() : base(s_scriptData, s_scriptIconData, "Quad ReBrep", "Quad ReBrep", "Performs quad remeshing on a Brep and converts the resulting mesh.", "Zalritor", "BrepsOps") { }

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      // The base items are added first, so any script items appear after them.
      base.AppendAdditionalComponentMenuItems(menu);
      if (m_script is object)
      {
        m_script.AppendAdditionalMenuItems(this, menu);
      }
    }

    /// <summary>
    /// Neither registration adds parameters in this class.
    /// </summary>
    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager @as) { }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager @as) { }

    protected override void BeforeSolveInstance()
    {
      if (m_script is object)
      {
        m_script.BeforeSolve(this);
      }
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      if (m_script is object)
      {
        m_script.Solve(this, DA);
      }
    }

    protected override void AfterSolveInstance()
    {
      if (m_script is object)
      {
        m_script.AfterSolve(this);
      }
    }

    public override void RemovedFromDocument(Grasshopper.Kernel.GH_Document document)
    {
      // The script is disposed before the base removal logic runs.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    /// <summary>
    /// GetClipBox's result is explicitly cast to BoundingBox.
    /// </summary>
    public override Rhino.Geometry.BoundingBox ClippingBox => (m_script is object) ? (Rhino.Geometry.BoundingBox)m_script.GetClipBox(this) : Rhino.Geometry.BoundingBox.Empty;

    public override void DrawViewportWires(Grasshopper.Kernel.IGH_PreviewArgs args)
    {
      if (m_script is object)
      {
        m_script.DrawWires(this, args);
      }
    }

    public override void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
    {
      if (m_script is object)
      {
        m_script.DrawMeshes(this, args);
      }
    }

  }
}
