// Stand-in for RhinoCommon's SubD, its conversion to a Brep, quad remeshing and Brep.CreateFromMesh.
// A SubD holds its control mesh, not subdivided; ToBrep gives one face per control-mesh face whatever
// the options (packing and extraordinary-vertex processing change nothing on plain faces).
// CreateFromMesh: one face per mesh face, a triangle as a quad with its last corner doubled.
// QuadRemeshBrep: a quad grid on each face, its cells shared out by face area so that the total is about
// TargetQuadCount, the cells per direction in the face's proportions; coincident vertices are welded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public partial class SubD : GeometryBase
  {
    readonly Mesh m_mesh;
    SubD(Mesh mesh) { m_mesh = mesh; }
    public static SubD CreateFromMesh(Mesh mesh) => mesh != null && mesh.IsValid ? new SubD(mesh.DuplicateMesh()) : null;
    internal override IEnumerable<Point3d> SpanPoints() => m_mesh.Vertices;
    internal override void MapPoints(Func<Point3d, Point3d> map) => m_mesh.MapPoints(map);
    public override GeometryBase Duplicate() => new SubD(m_mesh.DuplicateMesh());
    public Brep ToBrep(SubDToBrepOptions options) => Brep.CreateFromMesh(m_mesh, true);
  }

  public partial class SubDToBrepOptions
  {
    public enum ExtraordinaryVertexProcessOption { None, LocalG1, LocalG2, LocalG1x }
    public SubDToBrepOptions(bool packFaces, ExtraordinaryVertexProcessOption evp) { PackFaces = packFaces; ExtraordinaryVertexProcess = evp; }
    public bool PackFaces { get; set; }
    public ExtraordinaryVertexProcessOption ExtraordinaryVertexProcess { get; set; }
  }

  public partial class QuadRemeshParameters
  {
    public int TargetQuadCount { get; set; }
  }

  public partial class Brep
  {
    public static Brep CreateFromMesh(Mesh mesh, bool trimmedTriangles)
    {
      var v = mesh.Vertices;
      return new Brep(mesh.Faces.Select(f => new BrepFace(Quad(v[f.A], v[f.B], v[f.D], v[f.C]), null)));
    }
  }

  public partial class Mesh
  {
    public static Mesh QuadRemeshBrep(Brep brep, QuadRemeshParameters parameters)
    {
      var mesh = new Mesh();
      var index = new Dictionary<Point3d, int>();
      double total = brep.m_faces.Sum(Area);
      foreach (var f in brep.m_faces)
      {
        double share = parameters.TargetQuadCount * Area(f) / total;
        double lu = f.PointAt(f.m_u.T0, f.m_v.Mid).DistanceTo(f.PointAt(f.m_u.T1, f.m_v.Mid));
        double lv = f.PointAt(f.m_u.Mid, f.m_v.T0).DistanceTo(f.PointAt(f.m_u.Mid, f.m_v.T1));
        int nu = Math.Max(1, (int)Math.Round(Math.Sqrt(share * lu / Math.Max(lv, RhinoMath.ZeroTolerance))));
        int nv = Math.Max(1, (int)Math.Round(share / nu));
        Func<int, int, int> vertex = (i, j) =>
        {
          var p = f.PointAt(f.m_u.ParameterAt((double)i / nu), f.m_v.ParameterAt((double)j / nv));
          var key = new Point3d(Math.Round(p.X, 6) + 0.0, Math.Round(p.Y, 6) + 0.0, Math.Round(p.Z, 6) + 0.0);
          if (!index.TryGetValue(key, out int k)) index[key] = k = mesh.Vertices.Add(p);
          return k;
        };
        for (int i = 0; i < nu; i++)
          for (int j = 0; j < nv; j++)
            mesh.Faces.AddFace(vertex(i, j), vertex(i + 1, j), vertex(i + 1, j + 1), vertex(i, j + 1));
      }
      return mesh;
    }

    /// <summary>The grid's area, each cell by its diagonals.</summary>
    static double Area(Surface s)
    {
      var g = s.m_grid; double area = 0;
      for (int i = 0; i + 1 < g.GetLength(0); i++)
        for (int j = 0; j + 1 < g.GetLength(1); j++)
          area += 0.5 * Vector3d.CrossProduct(g[i + 1, j + 1] - g[i, j], g[i, j + 1] - g[i + 1, j]).Length;
      return area;
    }
  }
}
