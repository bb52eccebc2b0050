/*
 * For each curve, finds the Brep point closest to the curve's midpoint and builds a plane there
 * from the curve's tangent and the Brep's normal. A copy of the curve is rotated about the tangent
 * through that point, and a ruled surface joins the curve moved onto the Brep to the rotated copy.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Rotate Flange: each curve turns by Angle about its tangent at its midpoint, through the Brep's
  /// closest point to that midpoint (reference plane: tangent and the Brep's normal there); the loft
  /// runs from the curve moved onto that point to the rotated curve.
  /// </summary>
  public sealed class ProjectComponent_66cad6a7_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Curves", "Flange curves.", GH_ParamAccess.list);
      AddInput(component, "Brep", "Brep that gives the reference planes.");
      AddInput(component, "Angle", "Rotation angle in degrees.");
      AddOutput(component, "Rotated", "The rotated curves.", GH_ParamAccess.list);
      AddOutput(component, "Loft", "Lofts from the curves on the Brep to the rotated curves.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var curves = new List<Curve>();
      Brep brep = null;
      double angle = 0;
      DA.GetDataList(0, curves);
      if (curves.Count == 0 || !DA.GetData(1, ref brep) || !brep.IsValid)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, curves.Count == 0 ? "Curves is empty." : "Brep must be valid.");
        return;
      }
      DA.GetData(2, ref angle);
      var rotated = new List<Curve>();
      var lofts = new List<Brep>();
      for (int i = 0; i < curves.Count; i++)
      {
        var curve = curves[i];
        curve.NormalizedLengthParameter(0.5, out double t);
        var mid = curve.PointAt(t);
        brep.ClosestPoint(mid, out Point3d origin, out ComponentIndex _, out double _, out double _, 0, out Vector3d normal);
        // The normal only orients the plane's Y axis; the plane is invalid when the tangent is
        // parallel to the normal.
        var plane = new Plane(origin, curve.TangentAt(t), normal);
        if (!plane.IsValid)
        {
          component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Curve " + i + " runs along the Brep's normal; it is left out.");
          continue;
        }
        var turned = curve.DuplicateCurve();
        // The axis passes through the Brep point, not through the curve's midpoint, so a curve
        // lying off the Brep also swings around. Angle is read in degrees and stays 0 when the
        // Angle input gives nothing.
        turned.Rotate(RhinoMath.ToRadians(angle), plane.XAxis, plane.Origin);
        var onBrep = curve.DuplicateCurve();
        // Shifting by the Brep point minus the midpoint puts the copy's midpoint on the Brep and
        // keeps its shape.
        onBrep.Translate(origin - mid);
        rotated.Add(turned);
        lofts.Add(Brep.CreateFromSurface(NurbsSurface.CreateRuledSurface(onBrep, turned)));
      }
      DA.SetDataList(0, rotated);
      DA.SetDataList(1, lofts);
    }
  }
}
