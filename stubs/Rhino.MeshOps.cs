// Stand-in for RhinoCommon's Mesh.Offset and NurbsSurface.CreateFromCorners.
// Offset: each vertex moves along the normalised sum of its adjacent faces' distinct normals, divided
// by the mean cosine between that direction and those normals, so flat faces move by the distance
// (a box corner lands on its three offset planes). Solidify keeps both shells, the inner one
// reversed, and joins each naked edge to its offset with a wall quad.
// CreateFromCorners: a bilinear surface through the four corners.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public partial class Mesh
  {
    public Mesh Offset(double distance, bool solidify)
    {
      if (!IsValid) return null;
      var normals = Vertices.Select(_ => new List<Vector3d>()).ToList();
      for (int f = 0; f < Faces.Count; f++)
      {
        var n = FaceNormal(f);
        foreach (int i in Faces[f].Corners)
          if (!normals[i].Any(m => m * n > 1 - 1e-9)) normals[i].Add(n);
      }
      var offset = new Mesh();
      for (int i = 0; i < Vertices.Count; i++)
      {
        var sum = Vector3d.Zero;
        foreach (var n in normals[i]) sum += n;
        sum.Unitize();
        double cos = normals[i].Sum(n => n * sum) / Math.Max(1, normals[i].Count);
        offset.Vertices.Add(Vertices[i] + sum * (distance / Math.Max(cos, 0.1)));
      }
      offset.Faces.AddRange(Faces);
      if (!solidify) return offset;

      var use = EdgeUse();
      int count = Vertices.Count;
      bool outward = distance > 0;
      var solid = new Mesh();
      solid.Vertices.AddRange(Vertices);
      solid.Vertices.AddRange(offset.Vertices);
      foreach (var f in Faces)
      {
        var c = f.Corners;
        solid.Faces.Add(Face(c, 0, outward));
        solid.Faces.Add(Face(c, count, !outward));
        for (int k = 0; k < c.Length; k++)
        {
          int a = c[k], b = c[(k + 1) % c.Length];
          if (use[Tuple.Create(Math.Min(a, b), Math.Max(a, b))] == 1)
            solid.Faces.Add(Face(new[] { a, b, b + count, a + count }, 0, !outward));
        }
      }
      return solid;
    }

    static MeshFace Face(int[] corners, int shift, bool reversed)
    {
      var c = (reversed ? corners.Reverse() : corners).Select(i => i + shift).ToArray();
      return c.Length == 3 ? new MeshFace(c[0], c[1], c[2]) : new MeshFace(c[0], c[1], c[2], c[3]);
    }
  }

  public partial class NurbsSurface
  {
    /// <summary>Corners in order around the patch: (0,0), (1,0), (1,1), (0,1).</summary>
    public static NurbsSurface CreateFromCorners(Point3d corner1, Point3d corner2, Point3d corner3, Point3d corner4) =>
      new NurbsSurface(new[,] { { corner1, corner4 }, { corner2, corner3 } }, new Interval(0, 1), new Interval(0, 1));
  }
}
