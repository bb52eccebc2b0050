/*
 * Unrolls each input Brep and lays the results in a row along X. Each Brep's flat pieces move as
 * one group, so their common box starts where the previous group ended, plus a gap.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Unroll Geometry: each Brep or surface unrolled flat, each one's pieces past the ones before along X.</summary>
  public sealed class ProjectComponent_24455082_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Geometry", "Breps or surfaces to unroll.", GH_ParamAccess.list);
      AddOutput(component, "Unrolled", "The flat pieces.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var breps = new List<Brep>();
      DA.GetDataList(0, breps);
      var unrolled = new List<Brep>();
      double x = 0;
      foreach (var brep in breps)
      {
        var pieces = new Unroller(brep).PerformUnroll(out Curve[] _, out Point3d[] _, out TextDot[] _);
        var box = BoundingBox.Empty;
        foreach (var piece in pieces) box.Union(piece.GetBoundingBox(true));
        // A Brep that yields no pieces leaves the box empty, so it is skipped and x does not move.
        if (!box.IsValid) continue;
        foreach (var piece in pieces) piece.Translate(new Vector3d(x - box.Min.X, 0, 0));
        // Advance by the group's width plus a tenth of its box diagonal: a box 10 wide and 4 deep
        // moves x by 10 plus about 1.08.
        x += box.Diagonal.X + 0.1 * box.Diagonal.Length;
        unrolled.AddRange(pieces);
      }
      if (unrolled.Count == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, breps.Count == 0 ? "Geometry holds no Breps or surfaces." : "Nothing could be unrolled.");
        return;
      }
      DA.SetDataList(0, unrolled);
    }
  }
}
