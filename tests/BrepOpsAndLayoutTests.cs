/*
 * Checks lofting, SubD to Brep, quad remeshing, unrolling and the unfold layout on small boxes and
 * three straight sections, where expected points, counts and areas can be worked out by hand, plus
 * the empty output and warning on bad input.
 */
using System;
using System.Linq;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using Xunit;
using static Host;

public class BrepOpsAndLayoutTests
{
  /// <summary>
  /// Three straight polylines from x = 0 to 2 at y = 0, 1, 2, the middle one raised to z = 1, so a
  /// loft's mid-span height shows how it runs between sections.
  /// </summary>
  static readonly PolylineCurve[] Sections = new[] { 0.0, 1.0, 0.0 }.Select((z, y) =>
    new PolylineCurve(new[] { new Point3d(0, y, z), new Point3d(1, y, z), new Point3d(2, y, z) })).ToArray();

  static BrepFace Loft(int type, bool closed) =>
    ((Brep)Solve<ProjectComponent_d37b7bb2>(In("Curves", Sections), In("Type", type), In("Closed", closed)).Out(0).Single()).Faces.Single();

  static Brep[] Unroll(params object[] geometry) => Solve<ProjectComponent_24455082>(In("Geometry", geometry)).Out(0).Cast<Brep>().ToArray();

  /// <summary>
  /// Shoelace area over the edges, using only X and Y since the pieces lie flat; Abs removes the
  /// sign of the loop direction.
  /// </summary>
  static double Area(Brep piece) => Math.Abs(piece.Edges.Sum(e => e.PointAtStart.X * e.PointAtEnd.Y - e.PointAtEnd.X * e.PointAtStart.Y) / 2);

  static Brep Box(double x, double y, double z) => Brep.CreateFromBox(new BoundingBox(0, 0, 0, x, y, z));

  [Fact]
  public void LoftByTypePassesThroughEveryCurve()
  {
    var face = Loft(0, false);
    for (int k = 0; k < 3; k++)
      for (int i = 0; i < 3; i++)
        Assert.True(face.PointAt(i, k).DistanceTo(Sections[k].PointAt(i)) < 1e-9);
  }

  [Fact]
  public void LoftRulesStraightSmoothsNormalClosesBackAndWarnsOnFewCurvesOrBadType()
  {
    // Straight ruling between z = 0 and z = 1 gives 0.5 halfway; the normal loft bulges above it
    // to 0.625.
    Assert.Equal(0.5, Loft(3, false).PointAt(1, 0.5).Z, 9);
    Assert.Equal(0.625, Loft(0, false).PointAt(1, 0.5).Z, 9);
    var closed = Loft(3, true);
    // Closing adds a fourth span, so v runs to 3 and ends back on the first section.
    Assert.Equal(3, closed.Domain(1).T1);
    Assert.Equal(0.0, closed.PointAt(1, 3).DistanceTo(Sections[0].PointAt(1)), 9);
    var one = Solve<ProjectComponent_d37b7bb2>(In("Curves", Sections[0]), In("Type", 0), In("Closed", false));
    // One curve is too few to loft, and 6 is no valid type.
    var badType = Solve<ProjectComponent_d37b7bb2>(In("Curves", Sections), In("Type", 6), In("Closed", false));
    Assert.All(new[] { one, badType }, c => { Assert.Empty(c.Out(0)); Assert.NotEmpty(c.Warnings()); });
  }

  [Fact]
  public void SubDToBrepOfMeshBoxIsClosedWithSixFaces()
  {
    var brep = (Brep)Solve<ProjectComponent_871ea1bd>(In("SubD", Mesh.CreateFromBox(new BoundingBox(0, 0, 0, 1, 1, 1), 1, 1, 1)), In("Packed", true), In("Extraordinary", 1)).Out(0).Single();
    // One Brep face per control-mesh face of the cube, joined into a solid.
    Assert.Equal(6, brep.Faces.Count);
    Assert.True(brep.IsSolid);
  }

  [Fact]
  public void SubDToBrepKeepsTrianglesAndWarnsOnBadInputOrOption()
  {
    var tetra = new Mesh();
    tetra.Vertices.AddRange(new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1) });
    // Each triangle is wound outward; (0, 2, 1) on z = 0 has normal −Z.
    foreach (var f in new[] { new MeshFace(0, 2, 1), new MeshFace(0, 1, 3), new MeshFace(1, 2, 3), new MeshFace(2, 0, 3) }) tetra.Faces.AddFace(f);
    var brep = (Brep)Solve<ProjectComponent_871ea1bd>(In("SubD", tetra), In("Packed", false), In("Extraordinary", 0)).Out(0).Single();
    Assert.Equal(4, brep.Faces.Count);
    Assert.Equal(6, brep.Edges.Count);
    Assert.True(brep.IsSolid);
    var notMesh = Solve<ProjectComponent_871ea1bd>(In("SubD", "box"), In("Packed", false), In("Extraordinary", 0));
    // Option 4 is one past the last of the four extraordinary-vertex options.
    var badOption = Solve<ProjectComponent_871ea1bd>(In("SubD", tetra), In("Packed", false), In("Extraordinary", 4));
    Assert.All(new[] { notMesh, badOption }, c => { Assert.Empty(c.Out(0)); Assert.NotEmpty(c.Warnings()); });
  }

  [Fact]
  public void QuadReBrepGivesAboutCountQuadsAndABrepFromThem()
  {
    var component = Solve<ProjectComponent_a18763e1>(In("Brep", Box(2, 2, 2)), In("Count", 24));
    var mesh = (Mesh)component.Out(0).Single();
    // Each 2 by 2 face gets a share of 24 · 4 / 24 = 4 and, being square, 2 by 2 cells; welding
    // the vertices on shared edges closes the mesh.
    Assert.Equal(24, mesh.Faces.Count(f => f.IsQuad));
    Assert.True(mesh.IsClosed);
    Assert.Equal(24, ((Brep)component.Out(1).Single()).Faces.Count);
  }

  [Fact]
  public void QuadReBrepSharesCellsByAreaAndWarnsOnCountBelowOne()
  {
    // 1x2x3 box: areas 2, 3, 6 twice each of 22 get 1x2, 1x3 and 2x3 cells
    Assert.Equal(22, ((Mesh)Solve<ProjectComponent_a18763e1>(In("Brep", Box(1, 2, 3)), In("Count", 24)).Out(0).Single()).Faces.Count);
    var zero = Solve<ProjectComponent_a18763e1>(In("Brep", Box(1, 1, 1)), In("Count", 0));
    Assert.Empty(zero.Out(0));
    Assert.Contains("Count must be at least 1.", zero.Warnings());
  }

  [Fact]
  public void UnrollGeometryOfABoxKeepsItsSurfaceArea()
  {
    var pieces = Unroll(Box(1, 2, 3));
    Assert.Equal(6, pieces.Length);
    // Faces of area 2, 3 and 6, twice each, total 22; the layout moves pieces rigidly, so the sum
    // stays.
    Assert.Equal(22, pieces.Sum(Area), 9);
    Assert.All(pieces, p => Assert.True(Math.Abs(p.GetBoundingBox(true).Max.Z) < 1e-9));
  }

  [Fact]
  public void UnrollPlacesPiecesOfEveryBrepApartAndWarnsWhenNothingUnrolls()
  {
    var boxes = Unroll(Box(1, 2, 3), Box(2, 2, 2)).Select(p => p.GetBoundingBox(true)).OrderBy(b => b.Min.X).ToArray();
    Assert.Equal(12, boxes.Length);
    for (int i = 1; i < boxes.Length; i++) Assert.True(boxes[i].Min.X > boxes[i - 1].Max.X);
    var none = Solve<ProjectComponent_24455082>(In("Geometry", "text"));
    Assert.Empty(none.Out(0));
    Assert.NotEmpty(none.Warnings());
  }

  [Fact]
  public void LayOutToUnfoldCutsNakedEdgesWithTabsAndDashesFolds()
  {
    var piece = Unroll(Box(1, 2, 3))[0];
    var flat = Solve<ProjectComponent_2c97f49b>(In("Brep", piece), In("Dash", 0.4), In("Gap", 0.1), In("Scale", 0.5), In("Offset", 0.2));
    Assert.Equal(4, flat.Out(0).Length);
    // A lone piece shares none of its edges, so all four are cut, each with a tab, and none is
    // dashed.
    Assert.Empty(flat.Out(1));
    var tabs = flat.Out(2).Cast<Curve>().ToArray();
    Assert.Equal(4, tabs.Length);
    // the 1x2 piece at the origin: its bottom edge (0,0)-(1,0) halves to (0.25..0.75) at y = -0.2
    Assert.Contains(tabs, t => new BoundingBox(new[] { t.PointAtStart, t.PointAtEnd }).ToString() == "0.25,-0.2,0 .. 0.75,-0.2,0");
    var box = Solve<ProjectComponent_2c97f49b>(In("Brep", Box(1, 2, 3)), In("Dash", 0.4), In("Gap", 0.1), In("Scale", 0.5), In("Offset", 0.2));
    Assert.Empty(box.Out(0));
    // In the closed box every edge is shared by two faces, so nothing is cut or tabbed and all
    // twelve edges are dashed.
    Assert.Empty(box.Out(2));
    // 4 edges each of 1, 2 and 3 long: 2, 4 and 6 dashes of 0.4
    Assert.Equal(48, box.Out(1).Length);
    // Dash plus gap is 0.5 and every edge length is a whole multiple of it, so no dash is cut
    // short.
    Assert.All(box.Out(1), d => Assert.Equal(0.4, ((Curve)d).GetLength(), 9));
  }

  [Fact]
  public void LayOutToUnfoldWarnsOnNoEdgesOrBadDash()
  {
    var empty = Solve<ProjectComponent_2c97f49b>(In("Brep", new Brep()), In("Dash", 0.4), In("Gap", 0.1), In("Scale", 0.5), In("Offset", 0.2));
    var noDash = Solve<ProjectComponent_2c97f49b>(In("Brep", Box(1, 1, 1)), In("Dash", 0.0), In("Gap", 0.1), In("Scale", 0.5), In("Offset", 0.2));
    Assert.Contains("The Brep has no edges.", empty.Warnings());
    Assert.All(new[] { empty, noDash }, c => { Assert.Empty(c.Out(1)); Assert.NotEmpty(c.Warnings()); });
  }
}
