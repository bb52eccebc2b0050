/*
 * Takes Count items from the List input starting at Index and wraps around both ends, so a short
 * list repeats and a negative index counts back from the end.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>List Items: Count items from Index, counting again from the start past the end.</summary>
  public sealed class ProjectComponent_00c6179e_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "List", "List to take items from.", GH_ParamAccess.list);
      AddInput(component, "Index", "Index of the first item; negative counts from the end.");
      AddInput(component, "Count", "Number of items to take.");
      AddOutput(component, "Items", "The items taken.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var list = new List<object>();
      int index = 0, count = 0;
      DA.GetDataList(0, list);
      DA.GetData(1, ref index);
      DA.GetData(2, ref count);
      if (list.Count == 0 || count < 1)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, list.Count == 0 ? "List is empty." : "Count must be at least 1.");
        return;
      }
      var items = new List<object>(count);
      for (int i = 0; i < count; i++)
        items.Add(list[((index + i) % list.Count + list.Count) % list.Count]);
      DA.SetDataList(0, items);
    }
  }
}
