/*
 * Grasshopper component that passes embedded script text, icon data, names, a description, a
 * category and a subcategory to its base constructor. It then forwards menu building, each solve
 * phase, preview drawing and the clipping box to the script object in m_script. Every forwarding
 * member checks m_script for null first. When it is null, the component does nothing and reports
 * an empty clipping box.
 */
using Rhino.Geometry;
using System;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Attributes;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed partial class ProjectComponent_78d4595c : ProjectComponent_Base
  {
    /// <summary>
    /// The embedded script reads the "Geo" input as a tree and flattens it. It keeps only items
    /// whose ScriptVariable is a GeometryBase and passes that list to DimBox. It then writes the
    /// three parts of the result to outputs 0, 1 and 2 as trees. Doubled quotes are escaped quotes
    /// inside the verbatim string.
    /// </summary>
    static readonly string s_scriptData = @"347219f0f6b147e10c9c0896d80b0baf:DimBox:78d4595c-d015-42ac-8fe5-938fb32386d0:2:Computes world-axis extents (X,Y,Z) from the bbox of input geometry; accepts single item, list, or tree; empty → 0.0. | Calcula extensiones (X,Y,Z) del bbox en ejes globales; acepta item, lista o arbol; vacio → 0.0.:Zalritor:Utils:347219f0f6b147e10c9c0896d80b0baf1:void SolveInstance(IGH_DataAccess DA)
{
  // --- Input ---
  GH_Structure<IGH_GeometricGoo> geo;
  if (!DA.GetDataTree(""Geo"", out geo)) return;
  var geoList = geo.AllData(true);
  var geometry = new List<GeometryBase>(geoList.Count);
  foreach (var gooItem in geoList)
  {
    var gb = ((IGH_GeometricGoo)gooItem).ScriptVariable() as GeometryBase;
    if (gb != null) geometry.Add(gb);
  }

  // --- Invoke Shared Utility ---
  var result = Glue_bbea04ac_829a_4df4_ae2f_da4fcd14137a.DimBox(geometry);

  // --- Output ---
  DA.SetDataTree(0, result.Item1);
  DA.SetDataTree(1, result.Item2);
  DA.SetDataTree(2, result.Item3);
}";
    /// <summary>
    /// Icon data handed to the base constructor next to the script text.
    /// </summary>
    static readonly string s_scriptIconData = @"AAEAAAD/////AQAAAAAAAAAMAgAAAFdTeXN0ZW0uRHJhd2luZywgVmVyc2lvbj00LjAuMC4wLCBDdWx0dXJlPW5ldXRyYWwsIFB1YmxpY0tleVRva2VuPWIwM2Y1ZjdmMTFkNTBhM2EFAQAAABVTeXN0ZW0uRHJhd2luZy5CaXRtYXABAAAABERhdGEHAgIAAAAJAwAAAA8DAAAAHgAAAAKJUE5HDQoaCgAAAA1JSERSAAAAJQAAACUIBgAAAOg7iesAAAAEZ0FNQQAAsY8L/GEFAAAAIGNIUk0AAHomAACAhAAA+gAAAIDoAAB1MAAA6mAAADqYAAAXcJy6UTwAAAABc1JHQgCuzhzpAAAACXBIWXMAAA7EAAAOxAGVKw4bAAAAsUlEQVRYR+2YUQ7CIBBEcZaEz8JRepwewW8/mlQqljLpNuxMWQiB3cwrLZEwrdcFqLaS5d1JFQxCcRytn5i3OyhZi9Fh8jk4Bt2A1eIY0T6DZ1ANSJDSIHJfwJpyT4KEigWkuG9hrboHQUKKhpT7NNYre1P+9/NzYEV+AYtFiQKaijIFUIwnFHszpp/duQDFJmQx2k0bYTWgfbMg0B5ZE3iPrDm8R9YCQhMyGq2JlAbkHLJXax0IXSiImxDk5AAAAABJRU5ErkJggg==";

    public override bool Obsolete => false;
    /// <summary>
    /// This GUID also appears inside s_scriptData. Grasshopper identifies the component by
    /// ComponentGuid, so changing it breaks saved definitions.
    /// </summary>
    public override Guid ComponentGuid => new Guid("78d4595c-d015-42ac-8fe5-938fb32386d0");
    public override GH_Exposure Exposure => GH_Exposure.primary;

    /// <summary>
    /// Name and nickname are both "Dim Box". The category is "Zalritor" and the subcategory is
    /// "Utils".
    /// </summary>
    public ProjectComponent_78d4595c()
    : base
    (
      s_scriptData,
      s_scriptIconData,
      "Dim Box",
      "Dim Box",
      "Computes world-axis extents (X,Y,Z) from the bbox of input geometry; accepts single item, list, or tree; empty → 0.0. | Calcula extensiones (X,Y,Z) del bbox en ejes globales; acepta item, lista o arbol; vacio → 0.0.",
      "Zalritor",
      "Utils"
    )
    {}

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // Base menu items are always added, and script items only when a script exists.
      if (m_script == null) return;

      m_script.AppendAdditionalMenuItems(menu, this);
    }




    /// <summary>
    /// Both register overrides are empty, so these methods declare no parameters.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager p)
    {
    }

    protected override void RegisterOutputParams(GH_OutputParamManager p)
    {
    }

    /// <summary>
    /// Grasshopper calls BeforeSolveInstance, then SolveInstance once per iteration, then
    /// AfterSolveInstance.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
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
      // The script is disposed before the base removal runs.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    /// <summary>
    /// With no script, BoundingBox.Empty means the preview reports no extents.
    /// </summary>
    public override BoundingBox ClippingBox => m_script != null ? m_script.GetClipBox(this) : BoundingBox.Empty;

    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      if (m_script == null) return;

      m_script.DrawWires(this, args);
    }

    /// <summary>
    /// Meshes are drawn separately from wires, and both go through the script.
    /// </summary>
    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      if (m_script == null) return;

      m_script.DrawMeshes(this, args);
    }
  }
}
