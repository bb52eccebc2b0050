// Plain stand-in for RhinoCommon's Mesh.GetOutlines (Rhino.Geometry). Method: project the vertices onto
// the plane, welding those that land on the same point; drop faces seen edge-on; keep the faces facing
// the side of the larger projected area, wound counter-clockwise; the edges used by exactly one kept face
// bound the union of their projections and are chained into closed loops in the plane, largest first.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
  public partial class Mesh
  {
    public Polyline[] GetOutlines(Plane plane)
    {
      var weld = new Dictionary<Tuple<long, long>, int>();
      var points = new List<Point3d>();
      var id = new int[Vertices.Count];
      for (int i = 0; i < Vertices.Count; i++)
      {
        plane.RemapToPlaneSpace(Vertices[i], out Point3d q);
        var key = Tuple.Create((long)Math.Round(q.X * 1e6), (long)Math.Round(q.Y * 1e6));
        if (!weld.TryGetValue(key, out id[i])) { weld[key] = id[i] = points.Count; points.Add(q); }
      }
      Func<IList<int>, double> area = ring => Enumerable.Range(0, ring.Count)
        .Sum(i => { var a = points[ring[i]]; var b = points[ring[(i + 1) % ring.Count]]; return a.X * b.Y - b.X * a.Y; }) / 2;
      var faces = Faces.Select(f => f.Corners.Select(i => id[i]).ToArray()).Where(r => Math.Abs(area(r)) > RhinoMath.SqrtEpsilon).ToList();
      int side = faces.Sum(area) >= 0 ? 1 : -1;
      var kept = faces.Where(r => Math.Sign(area(r)) == side).Select(r => side > 0 ? r : r.Reverse().ToArray())
        .SelectMany(r => r.Select((a, i) => Tuple.Create(a, r[(i + 1) % r.Length]))).Where(e => e.Item1 != e.Item2);
      var next = new Dictionary<int, int>();
      foreach (var g in kept.GroupBy(e => Tuple.Create(Math.Min(e.Item1, e.Item2), Math.Max(e.Item1, e.Item2))).Where(g => g.Count() == 1))
        next[g.First().Item1] = g.First().Item2;
      var loops = new List<List<int>>();
      while (next.Count > 0)
      {
        var loop = new List<int> { next.Keys.First() };
        while (next.TryGetValue(loop[loop.Count - 1], out int to))
        {
          next.Remove(loop[loop.Count - 1]);
          loop.Add(to);
        }
        if (loop.Count > 3 && loop[0] == loop[loop.Count - 1]) loops.Add(loop);
      }
      return loops.OrderByDescending(l => Math.Abs(area(l))).Select(l => new Polyline(l.Select(i => plane.PointAt(points[i].X, points[i].Y)))).ToArray();
    }
  }
}
