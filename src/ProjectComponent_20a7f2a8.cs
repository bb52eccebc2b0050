using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Expressions;

using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Collections;
using Rhino.Input;
using Rhino.Render;

using RhinoCodePlatform;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;

using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_20a7f2a8 : ProjectComponent_Base
  {
    /// <summary>
    /// Script source and icon payloads, passed unchanged into the base constructor along with the
    /// component's names and description.
    /// </summary>
    private static readonly string s_scriptData;
    private static readonly string s_scriptIconData;

    public override bool Obsolete => false;

    /// <summary>
    /// Fixed identifier Grasshopper uses to match saved instances to this type, so changing it
    /// stops existing definitions from finding this component.
    /// </summary>
    public override Guid ComponentGuid => new Guid("20a7f2a8-3f3f-41d7-bfe0-2540c9f0135f");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    /// <summary>
    /// Passes the payloads, display name, nickname, bilingual description, category and subcategory
    /// up to the base class.
    /// </summary>
    public ProjectComponent_20a7f2a8() : base(
      s_scriptData,
      s_scriptIconData,
      "Flange by NVU Brep",
      "Flange by NVU Brep",
      "En Extrudes a boundary curve from a surface using direction Normal U or V Flip reverses the chosen direction Amplitude sets the length | Es Extruye una curva de borde desde una superficie usando direccion Normal U o V Flip invierte la direccion Amplitude define la longitud",
      "Cacomixtle",
      "FlangeOps")
    {
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // Each override from here on returns early when m_script is null, so the component does
      // nothing instead of throwing when no script is held.
      if (m_script == null) return;
      m_script.AppendAdditionalMenuItems(menu,this);
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
    }

    protected override void BeforeSolveInstance()
    {
      if (m_script == null) return;
      // Grasshopper calls BeforeSolveInstance, then SolveInstance, then AfterSolveInstance, and
      // each is forwarded to the script in that same order.
      m_script.BeforeSolve(this);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      if (m_script == null) return;
      m_script.Solve(this, DA);
    }

    protected override void AfterSolveInstance()
    {
      if (m_script == null) return;
      m_script.AfterSolve(this);
    }

    public override void RemovedFromDocument(GH_Document document)
    {
      // The plugin disposes the script before the base removal logic runs.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    public override BoundingBox ClippingBox
    {
      get
      {
        if (m_script == null)
        {
          return BoundingBox.Empty;
        }
        // GetClipBox is bound at run time through dynamic, so if the member is absent the call
        // throws a binder exception here, and the result is converted to BoundingBox on return.
        dynamic clipper = m_script;
        var bbox = clipper.GetClipBox(this);
        return bbox;
      }
    }

    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      if (m_script == null) return;
      m_script.DrawWires(this, args);
    }

    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      if (m_script == null) return;
      m_script.DrawMeshes(this, args);
    }
  }
}
