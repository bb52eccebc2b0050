using System;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using Xunit;
using static Host;

public class UtilsTests
{
  static string Bounds(object geometry) => ((GeometryBase)geometry).GetBoundingBox(true).ToString();

  static Brep Cube(double x, double y, double z) => Brep.CreateFromBox(new BoundingBox(0, 0, 0, x, y, z));

  [Fact]
  public void CutterPlaneRotatesWorldXYAndCentresTheSurfaceOnOrigin()
  {
    var c = Solve<ProjectComponent_97c91738>(In("Origin", new Point3d(1, 2, 3)), In("AngleB", 90.0), In("SizeX", 4.0), In("SizeY", 2.0));
    Assert.Equal("O(1,2,3) Z(0,-1,0)", c.Out(0)[0].ToString());
    Assert.Equal("-1,2,2 .. 3,2,4", Bounds(c.Out(1)[0]));
    Assert.Equal("0,-1,0", c.Out(2)[0].ToString());
    // about Y first, then Z: the normal goes to X, then to Y
    var order = Solve<ProjectComponent_97c91738>(In("Origin", Point3d.Origin), In("AngleA", 90.0), In("AngleC", 90.0), In("SizeX", 1.0), In("SizeY", 1.0));
    Assert.Equal("0,1,0", order.Out(2)[0].ToString());
  }

  [Fact]
  public void OrientByPointsMapsThePlaneOfABCOntoWorldAxesAtTheCentroid()
  {
    var c = Solve<ProjectComponent_f2de4298>(In("Geometry", Cube(1, 2, 3)), In("A", Point3d.Origin), In("B", new Point3d(0, 1, 0)), In("C", new Point3d(-1, 0, 0)));
    Assert.Equal("0.5,0,1.5 .. 2.5,1,4.5", Bounds(c.Out(0)[0]));
  }

  [Fact]
  public void ScaleDesiredScalesTheBoxInThePlaneToXYZAboutItsCentre()
  {
    var c = Solve<ProjectComponent_0723ef17>(In("Geometry", Cube(1, 2, 3)), In("X", 2.0), In("Y", 2.0), In("Z", 6.0));
    Assert.Equal("-0.5,0,-1.5 .. 1.5,2,4.5", Bounds(c.Out(0)[0]));
    // plane X is world Y: its 2 becomes 4
    var inPlane = Solve<ProjectComponent_0723ef17>(In("Geometry", Cube(1, 2, 3)), In("Plane", new Plane(Point3d.Origin, Vector3d.XAxis)), In("X", 4.0), In("Y", 3.0), In("Z", 1.0));
    Assert.Equal("0,-1,0 .. 1,3,3", Bounds(inPlane.Out(0)[0]));
    // a flat rectangle has no Z extent: Z is left unscaled
    var flat = Solve<ProjectComponent_0723ef17>(In("Geometry", new Rectangle3d(Plane.WorldXY, 2, 1)), In("X", 4.0), In("Y", 3.0), In("Z", 5.0));
    Assert.Equal("-1,-1,0 .. 3,2,0", Bounds(flat.Out(0)[0]));
  }

  [Fact]
  public void DimBoxGivesTheUnionsExtentsOrZerosForNoGeometry()
  {
    var c = Solve<ProjectComponent_78d4595c>(In("Geo", Cube(1, 2, 3), new Point3d(5, 0, 0)));
    Assert.Equal(new object[] { 5.0, 2.0, 3.0 }, Enumerable.Range(0, 3).Select(i => c.Out(i).Single()));
    var none = Solve<ProjectComponent_78d4595c>();
    Assert.Equal(new object[] { 0.0, 0.0, 0.0 }, Enumerable.Range(0, 3).Select(i => none.Out(i).Single()));
    Assert.NotEmpty(none.RuntimeMessages(GH_RuntimeMessageLevel.Remark));
  }

  [Fact]
  public void BoundingBoxEnclosesTheContentInThePlane()
  {
    var c = Solve<ProjectComponent_dbf961f4>(In("Content", Cube(1, 1, 1), new Point3d(1, 2, 3)));
    Assert.Equal("Box 0,0,0 .. 1,2,3", c.Out(0)[0].ToString());
    Assert.Equal(new Point3d(0.5, 1, 1.5), c.Out(1)[0]);
    var diagonal = new Plane(Point3d.Origin, new Vector3d(1, 1, 0), new Vector3d(-1, 1, 0));
    var turned = Solve<ProjectComponent_dbf961f4>(In("Content", Cube(1, 1, 1)), In("Plane", diagonal));
    Assert.Equal(Math.Sqrt(2), ((Box)turned.Out(0)[0]).X.Length, 9);
    Assert.True(new Point3d(0.5, 0.5, 0.5).EpsilonEquals((Point3d)turned.Out(1)[0], 1e-9));
  }

  [Fact]
  public void OutLayerMeshOutlinesAMeshBoxOnWorldXY()
  {
    var c = Solve<ProjectComponent_39c39621>(In("Mesh", Mesh.CreateFromBox(new BoundingBox(0, 0, 0, 2, 1, 1), 1, 1, 1)));
    var outline = (Curve)c.Out(0).Single();
    Assert.True(outline.IsClosed);
    Assert.Equal("0,0,0 .. 2,1,0", Bounds(outline));
    Assert.Equal(6, outline.GetLength(), 9);
  }

  [Fact]
  public void OutLayerMeshOutlinesTheUnionOfUnweldedFacesFacingAwayAndSkipsEdgeOnFaces()
  {
    // an L of three unit squares, each with its own vertices, wound to face -Z, and one vertical face
    var mesh = new Mesh();
    foreach (var (x, y) in new[] { (0, 0), (1, 0), (0, 1) })
    {
      int a = mesh.Vertices.Add(x, y, 0);
      mesh.Vertices.Add(x, y + 1, 0); mesh.Vertices.Add(x + 1, y + 1, 0); mesh.Vertices.Add(x + 1, y, 0);
      mesh.Faces.AddFace(a, a + 1, a + 2, a + 3);
    }
    int v = mesh.Vertices.Add(0, 0, 0);
    mesh.Vertices.Add(2, 0, 0); mesh.Vertices.Add(2, 0, 3);
    mesh.Faces.AddFace(v, v + 1, v + 2);
    var plane = Plane.WorldXY; plane.Origin = new Point3d(0, 0, 5);
    var outline = (Curve)Solve<ProjectComponent_39c39621>(In("Mesh", mesh), In("Plane", plane)).Out(0).Single();
    Assert.Equal("0,0,5 .. 2,2,5", Bounds(outline));
    Assert.Equal(8, outline.GetLength(), 9);
  }

  [Fact]
  public void GridFromCenterPointCentresExtentXByExtentYCells()
  {
    var cells = Solve<ProjectComponent_ee07453e>(In("Center", Point3d.Origin), In("SizeX", 1.0), In("SizeY", 1.0), In("ExtentX", 3), In("ExtentY", 2)).Out(0).Cast<Rectangle3d>().ToArray();
    Assert.Equal(6, cells.Length);
    Assert.Equal(new Point3d(-1, -0.5, 0), cells[0].Center);
    Assert.Equal("-1.5,-1,0 .. 1.5,1,0", new BoundingBox(cells.SelectMany(r => new[] { r.Corner(0), r.Corner(2) })).ToString());
  }

  [Fact]
  public void EachWarnsOnAHarmlessMistakeAndGivesNoOutput()
  {
    var edgeOn = new Mesh();
    edgeOn.Vertices.Add(0, 0, 0); edgeOn.Vertices.Add(1, 0, 0); edgeOn.Vertices.Add(1, 0, 1);
    edgeOn.Faces.AddFace(0, 1, 2);
    var origin = Point3d.Origin;
    GH_Component[] solved =
    {
      Solve<ProjectComponent_97c91738>(In("Origin", origin), In("SizeX", 0.0), In("SizeY", 1.0)),
      Solve<ProjectComponent_f2de4298>(In("Geometry", Cube(1, 1, 1)), In("A", origin), In("B", new Point3d(1, 0, 0)), In("C", new Point3d(2, 0, 0))),
      Solve<ProjectComponent_0723ef17>(In("Geometry", Cube(1, 1, 1)), In("X", 1.0), In("Y", -1.0), In("Z", 1.0)),
      Solve<ProjectComponent_dbf961f4>(In("Content", "text")),
      Solve<ProjectComponent_39c39621>(In("Mesh", edgeOn)),
      Solve<ProjectComponent_ee07453e>(In("Center", origin), In("SizeX", 1.0), In("SizeY", 1.0), In("ExtentX", 0), In("ExtentY", 2)),
    };
    foreach (var c in solved)
    {
      Assert.Single(c.Warnings());
      Assert.All(c.Params.Output, p => Assert.Empty(p.VolatileData));
    }
  }

  [Fact]
  public void RemovingASolvedComponentFromTheDocumentDisposesItsScript()
  {
    var c = Solve<ProjectComponent_97c91738>(In("Origin", Point3d.Origin), In("SizeX", 1.0), In("SizeY", 1.0));
    var doc = new GH_Document();
    doc.AddObject(c, false);
    Assert.True(c.ClippingBox.IsValid);
    doc.RemoveObject(c, false);
    var args = new GH_PreviewArgs();
    c.DrawViewportWires(args);
    c.DrawViewportMeshes(args);
    Assert.False(c.ClippingBox.IsValid);
    Assert.Empty(args.Display.Record);
  }
}
