/*
 * Subtracts the Breps of BrepsB from those of BrepsA at the active document's absolute tolerance
 * and outputs the resulting Breps. It warns when either list is empty or when the difference
 * yields nothing.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Boolean Difference (Breps): BrepsA minus BrepsB at the document's tolerance.</summary>
  public sealed class ProjectComponent_426a430b_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "BrepsA", "Breps to subtract from.", GH_ParamAccess.list);
      AddInput(component, "BrepsB", "Breps to subtract.", GH_ParamAccess.list);
      AddOutput(component, "Result", "BrepsA minus BrepsB.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var a = new List<Brep>();
      var b = new List<Brep>();
      DA.GetDataList(0, a);
      DA.GetDataList(1, b);
      if (a.Count == 0 || b.Count == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BrepsA and BrepsB must each hold a Brep.");
        return;
      }
      // The tolerance comes from the active Rhino document, so the same inputs can give different
      // results in documents whose tolerances differ.
      var result = Brep.CreateBooleanDifference(a, b, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
      if (result == null || result.Length == 0)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, result == null ? "The Breps do not intersect." : "Nothing of BrepsA is left.");
        return;
      }
      DA.SetDataList(0, result);
    }
  }
}
