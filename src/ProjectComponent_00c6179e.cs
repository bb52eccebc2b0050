/*
 * A Grasshopper component that hands its solve steps, context menu, viewport drawing and clipping
 * box to the inherited m_script object. When m_script is null, these overrides do nothing, or
 * report an empty box for the clipping box. The constructor gives the base class the two static
 * strings plus the component's names, description and ribbon placement. The input and output
 * registration methods have empty bodies, so no parameters are declared in this class.
 */
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Component ProjectComponent_00c6179e
  /// </summary>
  public sealed partial class ProjectComponent_00c6179e : ProjectComponent_Base
  {
    private static readonly string s_scriptData = null;
    private static readonly string s_scriptIconData = null;
    public override bool Obsolete => false;
    /// <summary>
    /// Grasshopper identifies this component type by this GUID, so changing it makes the component
    /// a different type.
    /// </summary>
    public override System.Guid ComponentGuid => new System.Guid("00c6179e-cd01-432e-9d8d-904dba619d50");
    public override Grasshopper.Kernel.GH_Exposure Exposure => Grasshopper.Kernel.GH_Exposure.primary;

    /// <summary>
    /// Description text is bilingual, English then Spanish, separated by " | "; "Zalritor" and
    /// "List &amp; Sort" are the ribbon category and subcategory.
    /// </summary>
    public ProjectComponent_00c6179e()
      : base(s_scriptData, s_scriptIconData, "List Items", "List Items", "Takes N items from a list starting at an index. If you run past the end, counting restarts from the beginning. | Toma N elementos de una lista desde un indice. Si te pasas del final, vuelve a empezar el conteo desde el inicio.", "Zalritor", "List & Sort")
    {
    }

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      // The base menu items are added first, so any script items appear after them.
      base.AppendAdditionalComponentMenuItems(menu);
      if (m_script == null)
        return;

      m_script.AppendAdditionalMenuItems(this, menu);
    }

    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager @as)
    {
    }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager @as)
    {
    }

    protected override void BeforeSolveInstance()
    {
      if (m_script == null)
        return;

      m_script.BeforeSolve(this);
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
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

    public override void RemovedFromDocument(Grasshopper.Kernel.GH_Document document)
    {
      // Script cleanup runs before the base class handles removal from the document.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }
    public override Rhino.Geometry.BoundingBox ClippingBox
    {
      get
      {
        // Without a script, this reports BoundingBox.Empty instead of a box computed by the
        // script.
        return m_script != null ? (Rhino.Geometry.BoundingBox)m_script.GetClipBox(this) : Rhino.Geometry.BoundingBox.Empty;
      }
    }
    public override void DrawViewportWires(Grasshopper.Kernel.IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;

      m_script.DrawWires(this, args);
    }
    public override void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
    {
      if (m_script == null)
        return;

      m_script.DrawMeshes(this, args);
    }
  }
}
