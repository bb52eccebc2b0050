/*
 * Lofts a list of section curves, in list order, into a Brep. The loft style is picked by a number
 * from 0 to 5, and the loft can be closed back to the first curve. Fewer than two curves, a type
 * out of range or a failed loft gives a warning and no output.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Loft by Type: a loft through the curves, of the LoftType numbered by Type.</summary>
  public sealed class ProjectComponent_d37b7bb2_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Curves", "Section curves, in loft order.", GH_ParamAccess.list);
      AddInput(component, "Type", "Loft type: 0 Normal, 1 Loose, 2 Tight, 3 Straight, 4 Developable, 5 Uniform.");
      AddInput(component, "Closed", "Loft back to the first curve.");
      AddOutput(component, "Brep", "The loft.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var curves = new List<Curve>();
      int type = 0;
      bool closed = false;
      DA.GetDataList(0, curves);
      DA.GetData(1, ref type);
      DA.GetData(2, ref closed);
      // 0 to 5 is the span of LoftType's members, Normal to Uniform; the check is needed because
      // the cast below would accept any int.
      if (curves.Count < 2 || type < 0 || type > 5)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, curves.Count < 2 ? "Loft needs at least two curves." : "Type must be 0 to 5.");
        return;
      }
      // Point3d.Unset at both ends means the loft has no start or end point, only the curves
      // themselves.
      var breps = Brep.CreateFromLoft(curves, Point3d.Unset, Point3d.Unset, (LoftType)type, closed);
      if (breps == null || breps.Length == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The curves could not be lofted.");
        return;
      }
      // Only the first Brep of the loft result is output; any further Breps in the array are
      // dropped.
      DA.SetData(0, breps[0]);
    }
  }
}
