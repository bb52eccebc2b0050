/*
 * A Grasshopper component whose work is done by the inherited m_script object. Its constructor
 * hands the base class a resource list, an icon, names, a description, category "Cacomixtle" and
 * subcategory "Booleans". Grasshopper calls BeforeSolveInstance once, then SolveInstance for each
 * iteration, then AfterSolveInstance, and each of these is passed on to m_script in that order.
 * Menus, preview drawing and document removal are forwarded the same way, and every forwarder does
 * nothing while m_script is null.
 */
using Rhino;
using Rhino.Geometry;
using System;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Components;
using Grasshopper.Kernel.Data;
using System.Windows.Forms;
using Grasshopper.Documentation;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_07bed08a : ProjectComponent_Base
  {
    /// <summary>
    /// A newline-separated list of icon resource paths: colour-class variants, a grayscale one, a
    /// preview one and a French set. It is passed to the base constructor as its first argument.
    /// </summary>
    private static readonly string s_scriptData =
      @"
mesh/icon/24x24/classred/red_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classorange/orange_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classyellow/yellow_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classgreen/green_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classblue/blue_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classpurple/purple_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/classgray/gray_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/grayscale/panel_bw_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/Preview/Preview_mesh_Boolean_difference_NF_icon_24.png
mesh/icon/24x24/French/red_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/orange_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/yellow_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/green_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/blue_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/purple_Boolean_difference_mesh_NF_icon_24.png
mesh/icon/24x24/French/gray_Boolean_difference_mesh_NF_icon_24.png
";
    /// <summary>
    /// A Base64-encoded PNG icon, passed to the base constructor as its second argument.
    /// </summary>
    private static readonly string s_scriptIconData =
      "iVBORw0KGgoAAAANSUhEUgAAABgAAAAYCAQAAABKfvVzAAADKUlEQVQ4T5WUX2gcVRTGf3fmdne7mzzYiEopVQqKrO5CERGLmIptLakVH8JGk72bYIsVQRAEQRDc6IMIghCyhSi77c5sGn2RwigI+tBSa0JpIk20IsUgBaFNfEgw2Z25nw9NNe7Mlv7eznfO+b57z718Q0CEUDgcXb9+/XhRFJ8Bkvx/Y/V6fS2wJ47jfwPP86YHBgYGL1y4cFX+CRCLxdI7duz4orOz8x3gJk91EGmtjKHZtuZva7fbap6vsLvTpaWlds0H4r5wHDEy4gDUarW8+dIsAnijCCDsSKVFRJRSgMHqEGwDVIENwAi+P4Zjj4PMAutwEomPjJE5IASuA9xEwijyuTQKXocCBRgFujB1EGNUjhRAGwNRIgIkhDLZTyTgKnQDd6Ccgpe3py/tlvhswYRhKNPT49LtHiaMQjnyA5glYAvgAl8A3wHrUaYIw41W0/z447fs2PFaSFwHh3WIxUz47bclRkb/Zv78kLjZyQzbt28n49jU0pxnsDfNfVsepr3yG/X6ThMeHsaePHkNbNoUiW7uXM/u3Q9Fm7IpgJ2GnoHA/apZDDA5OSlDYwW6SysR+F4n5o+//uT0mUky/f3ce++YdF03De4cBlW/fv261mgc4ejRp8Jbb0Umxs4gP8/D3CJ+FH/p4Qv5M2fcQz099PX1yW2tpdG+9nDpvija2PgIPT2bnL6+R2R2dvqjNWa83XG8YxcPHTrIW921FI0UCksqlbLAK3cCN+Cf4qf4K01HYTMYY5TWv3PlykJsZOQqPurFfqtlnwniYFkWWiu934qFD34FkkB8jQM6f4peueiLZwAAAABJRU5ErkJggg==";
    public override bool Obsolete => false;

    /// <summary>
    /// Grasshopper matches saved component instances to this type by this GUID, so changing it
    /// stops existing documents from finding the component.
    /// </summary>
    public override Guid ComponentGuid { get; } = new Guid("07bed08a-59e6-4fa4-a33b-07db95ae2a36");
    /// <summary>
    /// Primary exposure puts the component in the first group of its subcategory panel.
    /// </summary>
    public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

    /// <summary>
    /// The base arguments are, in order: name, nickname, the English and Spanish description,
    /// category and subcategory.
    /// </summary>
    public ProjectComponent_07bed08a()
      : base(
        s_scriptData,
        s_scriptIconData,
        "Mesh Boolean Difference",
        "Mesh Boolean Difference",
        "Subtract MeshB from MeshA using mesh boolean difference. | Resta MeshB a MeshA mediante diferencia booleana de mallas.",
        "Cacomixtle",
        "Booleans")
    {
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      // The base menu items are added first, so any items from m_script appear after them.
      base.AppendAdditionalComponentMenuItems(menu);
      if (m_script == null) return;
      m_script.AppendAdditionalMenuItems(menu, this);
    }

    /// <summary>
    /// Both registration methods are empty, so this class adds no inputs or outputs itself.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager inputParams)
    {
    }

    protected override void RegisterOutputParams(GH_OutputParamManager outputParams)
    {
    }

    protected override void BeforeSolveInstance()
    {
      // Returning early when m_script is null turns each solve phase into a no-op instead of
      // throwing a null reference exception.
      if (m_script == null) return;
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
      // The script is disposed before the base removal runs, and m_script is passed even when it
      // is null.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    /// <summary>
    /// When there is no script, an empty box keeps this component out of the preview bounds.
    /// </summary>
    public override BoundingBox ClippingBox => m_script == null ? BoundingBox.Empty : m_script.GetClipBox(this);

    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      // Wire and mesh drawing are both passed to the script and are skipped while m_script is
      // null.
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
