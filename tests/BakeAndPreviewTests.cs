/*
 * Checks three components through the host helpers: baking geometry onto a layer path of the
 * active document, previewing classes of geometry in given colours, and the default preview of
 * output geometry. Tests that touch the document install a fresh RhinoDoc first, so layers and
 * objects cannot leak between tests, and previews are compared as the recorded draw calls.
 */
using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using Xunit;
using static Host;

public class BakeAndPreviewTests
{
  static Brep Box(double x0, double x1) => Brep.CreateFromBox(new BoundingBox(x0, 0, 0, x1, 1, 1));

  /// <summary>
  /// Wires are drawn before meshes into one set of arguments, so every wire call precedes every
  /// shaded call in the record.
  /// </summary>
  static string[] Preview(GH_Component component)
  {
    var args = new GH_PreviewArgs();
    component.DrawViewportWires(args);
    component.DrawViewportMeshes(args);
    return args.Display.Record.ToArray();
  }

  [Fact]
  public void BakeCreatesTheLayerPathAndAddsEachGeometryOnIt()
  {
    var doc = RhinoDoc.ActiveDoc = new RhinoDoc();
    var bake = Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1), Box(2, 4)), In("target_layer", "Moulds::Ribs"), In("bake", true));
    // The path yields the parent first and the child second, so layer index 1 in the checks below
    // is "Ribs".
    Assert.Equal(new[] { "Moulds", "Moulds::Ribs" }, doc.Layers.Select(l => l.FullPath));
    Assert.Equal(doc.Layers[0].Id, doc.Layers[1].ParentLayerId);
    var objects = bake.Out(0).Select(id => doc.Objects.FindId((Guid)id)).ToArray();
    Assert.Equal(new[] { 1, 1 }, objects.Select(o => o.Attributes.LayerIndex));
    // Widths 1 and 2 come back in input order, so the output ids follow the geometry list.
    Assert.Equal(new[] { 1.0, 2.0 }, objects.Select(o => o.Geometry.GetBoundingBox(true).Diagonal.X));
  }

  [Fact]
  public void BakeAddsNothingWhileTheDocumentHoldsItsIdsAndBakesAgainWhenOneIsDeleted()
  {
    var doc = RhinoDoc.ActiveDoc = new RhinoDoc();
    var bake = Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1), Box(2, 3)), In("target_layer", "Moulds::Ribs"), In("bake", true));
    var first = bake.Out(0);
    // While all its ids are still in the document, a rerun returns them and adds nothing.
    bake.ComputeData();
    Assert.Equal(first, bake.Out(0));
    Assert.Equal(2, doc.Objects.Count);
    doc.Objects.Delete((Guid)first[0], true);
    // After one deletion both items are baked anew, so the survivor plus two new objects make 3.
    bake.ComputeData();
    Assert.Equal(2, bake.Out(0).Length);
    Assert.Empty(bake.Out(0).Intersect(first));
    Assert.Equal(3, doc.Objects.Count);
    // The third input is the bake switch; once it is off the output is empty and baked objects
    // stay.
    bake.Params.Input[2].VolatileData[0] = false;
    bake.ComputeData();
    Assert.Empty(bake.Out(0));
    Assert.Equal(3, doc.Objects.Count);
  }

  [Fact]
  public void BakeReusesExistingLayersAndWarnsOnAnEmptyLayerName()
  {
    var doc = RhinoDoc.ActiveDoc = new RhinoDoc();
    Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1)), In("target_layer", "Moulds::Ribs"), In("bake", true));
    Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1)), In("target_layer", "Moulds::Cores"), In("bake", true));
    Assert.Equal(new[] { "Moulds", "Moulds::Ribs", "Moulds::Cores" }, doc.Layers.Select(l => l.FullPath));
    Assert.Equal(new[] { 1, 2 }, doc.Objects.Select(o => o.Attributes.LayerIndex));
    var empty = Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1)), In("target_layer", ""), In("bake", true));
    Assert.Empty(empty.Out(0));
    Assert.Contains("Target layer is empty.", empty.Warnings());
    // A trailing separator leaves an empty last name and is refused too; neither bad path adds an
    // object.
    var badPath = Solve<ProjectComponent_98a080b9>(In("geometry", Box(0, 1)), In("target_layer", "Moulds::"), In("bake", true));
    Assert.Empty(badPath.Out(0));
    Assert.NotEmpty(badPath.Warnings());
    Assert.Equal(2, doc.Objects.Count);
  }

  [Fact]
  public void ColourClassifyDrawsEachClassInItsColourInsideItsClipBox()
  {
    var classify = Solve<ProjectComponent_2bdb6c7d>(In("Classes", Box(0, 1), Box(2, 3)), In("Colours", Color.Red, Color.Blue));
    Assert.Empty(classify.Warnings());
    Assert.Equal(new[] { "DrawBrepShaded Brep 0,0,0 .. 1,1,1 #ff0000", "DrawBrepShaded Brep 2,0,0 .. 3,1,1 #0000ff" }, Preview(classify));
    Assert.Equal("0,0,0 .. 3,1,1", classify.ClippingBox.ToString());
  }

  [Fact]
  public void ColourClassifyWarnsOnFewerColoursAndLeavesThoseClassesUndrawn()
  {
    var mesh = Mesh.CreateFromBox(new BoundingBox(0, 0, 0, 1, 1, 1), 1, 1, 1);
    var classify = Solve<ProjectComponent_2bdb6c7d>(In("Classes", mesh, Box(2, 3)), In("Colours", Color.Red));
    Assert.NotEmpty(classify.Warnings());
    // The box class beyond the last colour is neither drawn nor counted in the clipping box.
    Assert.Equal(new[] { "DrawMeshShaded " + mesh + " #ff0000" }, Preview(classify));
    Assert.Equal("0,0,0 .. 1,1,1", classify.ClippingBox.ToString());
  }

  [Fact]
  public void DefaultPreviewDrawsOutputGeometryAndBoxesItButNotText()
  {
    var surface = new PlaneSurface(Plane.WorldXY, new Interval(0, 5), new Interval(0, 1));
    var items = Solve<ProjectComponent_00c6179e>(In("List", Box(0, 1), surface, new Line(Point3d.Origin, new Point3d(0, 0, 4))), In("Index", 0), In("Count", 3));
    var drawn = Preview(items);
    // Box, surface and line each get a wire call, then only the two Breps are shaded.
    Assert.Equal(new[] { "DrawBrepWires", "DrawBrepWires", "DrawCurve", "DrawBrepShaded", "DrawBrepShaded" }, drawn.Select(d => d.Split(' ')[0]));
    Assert.Contains("DrawBrepShaded Brep 0,0,0 .. 5,1,0 #960000", drawn);
    // The unshaded line still raises the clipping box to z = 4.
    Assert.Equal("0,0,0 .. 5,1,4", items.ClippingBox.ToString());
    var text = Solve<ProjectComponent_00c6179e>(In("List", "a", "b"), In("Index", 0), In("Count", 2));
    Assert.Empty(Preview(text));
    Assert.False(text.ClippingBox.IsValid);
  }
}
