/*
 * Checks mesh and Brep boolean difference, mesh offset and solidifying, and mesh-to-NURBS patches
 * on axis-aligned boxes whose volumes and bounds are easy to work out; bad inputs must give an
 * empty output and a warning.
 */
using System.Linq;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using Xunit;
using static Host;

public class BooleanMeshOpsTests
{
  static Mesh MeshBox(double x0, double y0, double z0, double x1, double y1, double z1) => Mesh.CreateFromBox(new BoundingBox(x0, y0, z0, x1, y1, z1), 1, 1, 1);

  static Brep BrepBox(double x0, double y0, double z0, double x1, double y1, double z1) => Brep.CreateFromBox(new BoundingBox(x0, y0, z0, x1, y1, z1));

  /// <summary>Signed volume by the divergence theorem over the faces' fan triangles.</summary>
  static double Volume(Mesh m) => m.Faces.Sum(f =>
  {
    var c = f.Corners.Select(i => (Vector3d)m.Vertices[i]).ToArray();
    double v = 0;
    // Each fan triangle adds c0 · (ci × ci+1), six times its signed tetrahedron volume from the
    // origin, so an outward-wound closed mesh sums to its volume, e.g. 8 for the 2-unit box.
    for (int i = 1; i + 1 < c.Length; i++) v += c[0] * Vector3d.CrossProduct(c[i], c[i + 1]);
    return v / 6;
  });

  static Mesh Difference(Mesh a, Mesh b) => (Mesh)Solve<ProjectComponent_07bed08a>(In("MeshA", a), In("MeshB", b)).Out(0).Single();

  [Fact]
  public void MeshDifferenceCutsTheCornerNotch()
  {
    var result = Difference(MeshBox(0, 0, 0, 2, 2, 2), MeshBox(1, 1, 1, 3, 3, 3));
    Assert.Equal("0,0,0 .. 2,2,2", result.GetBoundingBox(true).ToString());
    // The unit corner cube where the boxes overlap is removed: 8 − 1 = 7.
    Assert.Equal(7, Volume(result), 6);
  }

  [Fact]
  public void MeshDifferenceKeepsCavitiesDropsSharedFacesAndWarnsWithoutOverlap()
  {
    // B lies wholly inside A, so its cube survives as a cavity and the volume is again 8 − 1.
    Assert.Equal(7, Volume(Difference(MeshBox(0, 0, 0, 2, 2, 2), MeshBox(0.5, 0.5, 0.5, 1.5, 1.5, 1.5))), 6);
    // B shares four face planes with A; the overlapping half goes and the solid ends at x = 1.
    var half = Difference(MeshBox(0, 0, 0, 2, 2, 2), MeshBox(1, 0, 0, 3, 2, 2));
    Assert.Equal(4, Volume(half), 6);
    Assert.Equal(1, half.GetBoundingBox(true).Max.X, 6);
    var touching = Solve<ProjectComponent_07bed08a>(In("MeshA", MeshBox(0, 0, 0, 2, 2, 2)), In("MeshB", MeshBox(2, 0, 0, 4, 2, 2)));
    Assert.Empty(touching.Out(0));
    Assert.Contains("The meshes do not intersect.", touching.Warnings());
    var swallowed = Solve<ProjectComponent_07bed08a>(In("MeshA", MeshBox(1, 1, 1, 2, 2, 2)), In("MeshB", MeshBox(0, 0, 0, 3, 3, 3)));
    Assert.Contains("Nothing of MeshA is left.", swallowed.Warnings());
    var notMesh = Solve<ProjectComponent_07bed08a>(In("MeshA", MeshBox(0, 0, 0, 2, 2, 2)), In("MeshB", 5));
    Assert.Empty(notMesh.Out(0));
    Assert.NotEmpty(notMesh.Warnings());
  }

  [Fact]
  public void BrepDifferenceCutsTheCornerNotch()
  {
    var result = (Brep)Solve<ProjectComponent_426a430b>(In("BrepsA", BrepBox(0, 0, 0, 2, 2, 2)), In("BrepsB", BrepBox(1, 1, 1, 3, 3, 3))).Out(0).Single();
    Assert.Equal("0,0,0 .. 2,2,2", result.GetBoundingBox(true).ToString());
    // The notch leaves a 1 by 1 wall at x = 1 facing +X, toward the removed corner.
    Assert.Contains(result.Faces, f => f.GetBoundingBox(true).ToString() == "1,1,1 .. 1,2,2" && f.NormalAt(0.5, 0.5).X > 0.99);
    // No face's box may reach (2, 1.5, 1.5), a point of A's x = 2 side that lies inside the
    // removed corner.
    Assert.DoesNotContain(result.Faces, f => f.GetBoundingBox(true).Contains(new Point3d(2, 1.5, 1.5)));
  }

  [Fact]
  public void BrepDifferenceWarnsOnEmptyListOrDisjointBreps()
  {
    var empty = Solve<ProjectComponent_426a430b>(In("BrepsA", BrepBox(0, 0, 0, 1, 1, 1)), In("BrepsB"));
    Assert.NotEmpty(empty.Warnings());
    var disjoint = Solve<ProjectComponent_426a430b>(In("BrepsA", BrepBox(0, 0, 0, 1, 1, 1)), In("BrepsB", BrepBox(5, 5, 5, 6, 6, 6)));
    Assert.Empty(disjoint.Out(0));
    Assert.Contains("The Breps do not intersect.", disjoint.Warnings());
  }

  static Mesh Offset(Mesh mesh, double distance, bool solidify, bool flip) =>
    (Mesh)Solve<ProjectComponent_c7e91227>(In("Mesh", mesh), In("Distance", distance), In("Solidify", solidify), In("Flip", flip)).Out(0).Single();

  [Fact]
  public void OffsetMeshGrowsTheBoxAndFlipShrinksIt()
  {
    // Outward by 0.5 on each side, 0..2 grows to −0.5..2.5; flipped, it shrinks to 0.5..1.5.
    Assert.Equal("-0.5,-0.5,-0.5 .. 2.5,2.5,2.5", Offset(MeshBox(0, 0, 0, 2, 2, 2), 0.5, false, false).GetBoundingBox(true).ToString());
    Assert.Equal("0.5,0.5,0.5 .. 1.5,1.5,1.5", Offset(MeshBox(0, 0, 0, 2, 2, 2), 0.5, false, true).GetBoundingBox(true).ToString());
    var zero = Solve<ProjectComponent_c7e91227>(In("Mesh", MeshBox(0, 0, 0, 2, 2, 2)), In("Distance", 0.0), In("Solidify", false), In("Flip", false));
    Assert.Empty(zero.Out(0));
    Assert.Contains("Distance must be greater than 0.", zero.Warnings());
  }

  [Fact]
  public void SolidifyKeepsBothShellsAndWallsTheNakedEdges()
  {
    var closed = Offset(MeshBox(0, 0, 0, 2, 2, 2), 0.5, true, false);
    Assert.Equal(12, closed.Faces.Count);
    // The outer 3-unit box, 27, minus the 2-unit cavity, 8; each shell keeps its six faces.
    Assert.Equal(27 - 8, Volume(closed), 6);
    var open = MeshBox(0, 0, 0, 2, 2, 2);
    open.Faces.RemoveAt(1);
    var shell = Offset(open, 0.5, true, true);
    // Dropping face 1 leaves four naked edges, so five original faces, five offset faces and four
    // walls close the shell.
    Assert.Equal(5 + 5 + 4, shell.Faces.Count);
    Assert.True(shell.IsClosed);
    Assert.True(Volume(shell) > 0);
  }

  [Fact]
  public void MeshToNurbMakesOnePatchPerFaceAndRepeatsATrianglesThirdCorner()
  {
    var patches = Solve<ProjectComponent_f7a3c43d>(In("Mesh", MeshBox(0, 0, 0, 2, 2, 2))).Out(0);
    Assert.Equal(6, patches.Length);
    // Each patch spans a flat 2 by 2 face, whose box diagonal is √(2² + 2²) = √8.
    Assert.All(patches, p => Assert.Equal(System.Math.Sqrt(8), ((NurbsSurface)p).GetBoundingBox(true).Diagonal.Length, 6));
    var triangle = new Mesh();
    triangle.Vertices.Add(0, 0, 0); triangle.Vertices.Add(1, 0, 0); triangle.Vertices.Add(0, 1, 0);
    triangle.Faces.AddFace(0, 1, 2);
    var patch = (NurbsSurface)Solve<ProjectComponent_f7a3c43d>(In("Mesh", triangle)).Out(0).Single();
    // The triangle's third corner is used twice, so the whole v = 1 edge collapses onto (0, 1, 0).
    Assert.Equal("0,1,0", patch.PointAt(1, 1).ToString());
    Assert.Equal("0,1,0", patch.PointAt(0, 1).ToString());
    var empty = Solve<ProjectComponent_f7a3c43d>(In("Mesh"));
    Assert.Empty(empty.Out(0));
    Assert.NotEmpty(empty.Warnings());
  }
}
