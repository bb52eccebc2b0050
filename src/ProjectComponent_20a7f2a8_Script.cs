/*
 * Builds a flange from a curve and a Brep. The curve becomes a polyline at the document's
 * tolerances, each vertex is pushed Amplitude along a direction taken from the Brep at its closest
 * point, and a ruled surface joins the polyline to the moved points.
 */
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Flange by NVU Brep: the curve's points move Amplitude along the Brep's normal, U or V direction
  /// at their closest points (reversed by Flip); the flange is ruled between the two curves.
  /// </summary>
  public sealed class ProjectComponent_20a7f2a8_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Brep", "Brep whose faces give the direction.");
      AddInput(component, "Curve", "Boundary curve to extrude.");
      AddInput(component, "Direction", "0 normal, 1 U, 2 V.");
      AddInput(component, "Flip", "Reverses the direction.");
      AddInput(component, "Amplitude", "Length of the flange.");
      AddOutput(component, "Flange", "The flange surface.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Brep brep = null;
      Curve curve = null;
      int direction = 0;
      bool flip = false;
      double amplitude = 0;
      if (!DA.GetData(0, ref brep) || !brep.IsValid || !DA.GetData(1, ref curve) || !curve.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Brep and Curve must be valid.");
        return;
      }
      DA.GetData(2, ref direction);
      DA.GetData(3, ref flip);
      DA.GetData(4, ref amplitude);
      if (direction < 0 || direction > 2 || amplitude <= 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, amplitude <= 0 ? "Amplitude must be greater than 0." : "Direction must be 0 (normal), 1 (U) or 2 (V).");
        return;
      }
      var doc = RhinoDoc.ActiveDoc;
      // Zero minimum and maximum segment lengths leave the segment size to the active document's
      // absolute and angle tolerances.
      var path = curve.ToPolyline(doc.ModelAbsoluteTolerance, doc.ModelAngleToleranceRadians, 0, 0);
      path.TryGetPolyline(out Polyline points);
      var moved = points.Select(p =>
      {
        // A maximum distance of 0 sets no distance limit; the returned vector is the normal that
        // Direction 0 uses as it is.
        brep.ClosestPoint(p, out Point3d _, out ComponentIndex ci, out double s, out double t, 0, out Vector3d vector);
        if (direction > 0)
        {
          // With one derivative requested, the array holds the U derivative and then the V
          // derivative, so Direction 1 picks index 0 and Direction 2 picks index 1.
          brep.Faces[ci.Index].Evaluate(s, t, 1, out Point3d _, out Vector3d[] derivatives);
          vector = derivatives[direction - 1];
          vector.Unitize();
        }
        // Flip only negates the step, so Amplitude 2 with Flip moves a point 2 units against the
        // chosen direction.
        return p + vector * (flip ? -amplitude : amplitude);
      });
      DA.SetData(0, Brep.CreateFromSurface(NurbsSurface.CreateRuledSurface(path, new PolylineCurve(moved))));
    }
  }
}
