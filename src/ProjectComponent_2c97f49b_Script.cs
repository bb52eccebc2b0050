/*
 * Turns a Brep's edges into cutting-pattern lines. Naked edges become cut lines, each with a tab
 * line beside it, and interior edges become dashed fold lines made of trimmed pieces. Tab builds
 * the tab for one naked edge from the face that touches the edge's midpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// LayOut to Unfold: naked edges as cut lines, interior (fold) edges as dashes Dash long with Gap
  /// between, and per naked edge a tab line: the edge scaled by Scale about its midpoint and moved
  /// Offset away from its face, in the face's plane.
  /// </summary>
  public sealed class ProjectComponent_2c97f49b_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Brep", "Brep to lay out, e.g. an unrolled piece.");
      AddInput(component, "Dash", "Length of the fold lines' dashes.");
      AddInput(component, "Gap", "Gap between dashes.");
      AddInput(component, "Scale", "Scale of a tab line about its edge's midpoint.");
      AddInput(component, "Offset", "Distance of a tab line outward from its edge.");
      AddOutput(component, "Naked", "Cut lines: the naked edges.", GH_ParamAccess.list);
      AddOutput(component, "Interior", "Fold lines: the interior edges, dashed.", GH_ParamAccess.list);
      AddOutput(component, "Tabs", "One tab line per naked edge.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Brep brep = null;
      double dash = 0, gap = 0, scale = 1, offset = 0;
      DA.GetData(0, ref brep);
      DA.GetData(1, ref dash);
      DA.GetData(2, ref gap);
      DA.GetData(3, ref scale);
      DA.GetData(4, ref offset);
      var edges = brep?.Edges;
      if (edges == null || edges.Count == 0 || dash <= 0 || gap < 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, edges == null || edges.Count == 0 ? "The Brep has no edges." : "Dash must be positive and Gap not negative.");
        return;
      }
      var naked = new List<Curve>();
      var interior = new List<Curve>();
      var tabs = new List<Curve>();
      // Edges whose valence is neither naked nor interior, such as non-manifold ones, go to no
      // output.
      foreach (var edge in edges)
        if (edge.Valence == EdgeAdjacency.Naked)
        {
          naked.Add(edge.DuplicateCurve());
          tabs.Add(Tab(brep, edge, scale, offset));
        }
        else if (edge.Valence == EdgeAdjacency.Interior)
        {
          double length = edge.GetLength();
          // A dash starts every Dash plus Gap along the edge: an edge 10 long with Dash 2 and Gap
          // 1 gets 4 dashes, at 0–2, 3–5, 6–8 and 9–10. The small epsilon stops an exact multiple,
          // such as length 9, from adding a dash that starts at the end.
          for (int i = 0; i < Math.Ceiling(length / (dash + gap) - 1e-9); i++)
          {
            edge.NormalizedLengthParameter(i * (dash + gap) / length, out double t0);
            // The last dash is clipped at the edge's length, and both ends are turned from lengths
            // into curve parameters.
            edge.NormalizedLengthParameter(Math.Min(i * (dash + gap) + dash, length) / length, out double t1);
            interior.Add(edge.Trim(t0, t1));
          }
        }
      DA.SetDataList(0, naked);
      DA.SetDataList(1, interior);
      DA.SetDataList(2, tabs);
    }

    /// <summary>The edge scaled about its midpoint, moved away from its face's centre across the edge.</summary>
    static Curve Tab(Brep brep, Curve edge, double scale, double offset)
    {
      edge.NormalizedLengthParameter(0.5, out double t);
      var mid = edge.PointAt(t);
      // The face is found by testing whether any edge of a copied face passes within 1e-6 of the
      // naked edge's midpoint.
      var faceEdges = brep.Faces.Select(f => f.DuplicateFace(false).Edges)
        .First(es => es.Any(e => e.ClosestPoint(mid, out double s) && e.PointAt(s).DistanceTo(mid) < 1e-6));
      var centre = new Point3d();
      // The face centre is the average of its edges' start points.
      foreach (var e in faceEdges) centre += e.PointAtStart / faceEdges.Count;
      var tangent = edge.TangentAt(t);
      var away = mid - centre;
      // Removing the part along the tangent leaves a direction across the edge that points away
      // from the centre.
      away -= tangent * (away * tangent);
      away.Unitize();
      var tab = edge.DuplicateCurve();
      // Matrices apply right to left, so the copy is first scaled about the midpoint and then
      // moved Offset along that direction.
      tab.Transform(Transform.Translation(away * offset) * Transform.Scale(mid, scale));
      return tab;
    }
  }
}
