/*
 * Places flange features along a curve. Each item in Params is a fraction of the curve's length,
 * turned into a curve parameter; items at even list positions give a hole circle in the curve's
 * perpendicular frame there, and items at odd positions give a guide sphere centred on the curve
 * point. All inputs are checked first, and the first problem found is the only warning.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Holes-Guides Flange by Params: at each normalised length parameter along the curve, even items
  /// give a hole circle in the curve's perpendicular frame, odd items a guide sphere.
  /// </summary>
  public sealed class ProjectComponent_a408a04f_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Curve", "Flange curve.");
      AddInput(component, "Params", "Positions along the curve, 0 to 1 of its length.", GH_ParamAccess.list);
      AddInput(component, "HoleRadius", "Radius of the hole circles.");
      AddInput(component, "GuideRadius", "Radius of the guide spheres.");
      AddOutput(component, "Holes", "Hole circles.", GH_ParamAccess.list);
      AddOutput(component, "Guides", "Guide spheres.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      Curve curve = null;
      var parameters = new List<double>();
      double holeRadius = 0, guideRadius = 0;
      // The list and radii are read before the checks, because the check chain below tests them
      // along with the curve.
      DA.GetDataList(1, parameters);
      DA.GetData(2, ref holeRadius);
      DA.GetData(3, ref guideRadius);
      // The curve is read inside the condition; when GetData fails, the || short-circuits, so
      // IsValid is never called on a null curve. The checks run in order, and only the first one
      // that fails gives the message.
      string problem = !DA.GetData(0, ref curve) || !curve.IsValid ? "Curve must be valid."
        : parameters.Count == 0 ? "Params is empty."
        : parameters.Any(p => p < 0 || p > 1) ? "Params must lie between 0 and 1."
        : holeRadius <= 0 || guideRadius <= 0 ? "HoleRadius and GuideRadius must be greater than 0." : null;
      if (problem != null)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, problem);
        return;
      }
      var holes = new List<Curve>();
      var guides = new List<Brep>();
      for (int i = 0; i < parameters.Count; i++)
      {
        // NormalizedLengthParameter maps a fraction of arc length to the curve's own parameter t,
        // so 0.5 lands at the midpoint by length even where the parameterisation is uneven.
        curve.NormalizedLengthParameter(parameters[i], out double t);
        // Parity goes by list position, not by value: Params [0, 0.25, 0.5] gives holes at 0 and
        // 0.5 and one guide at 0.25. When no perpendicular frame can be made, that hole is skipped
        // without a message, so Holes can come out shorter than expected.
        if (i % 2 == 1)
          guides.Add(new Sphere(curve.PointAt(t), guideRadius).ToBrep());
        else if (curve.PerpendicularFrameAt(t, out Plane frame))
          holes.Add(new Circle(frame, holeRadius).ToNurbsCurve());
      }
      DA.SetDataList(0, holes);
      DA.SetDataList(1, guides);
    }
  }
}
