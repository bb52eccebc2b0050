using System.Linq;
using Grasshopper.Kernel;

// Components share the one RhinoDoc.ActiveDoc, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Solves a component as the host does, from input name and values.</summary>
static class Host
{
  public static T Solve<T>(params (string Input, object[] Values)[] inputs) where T : GH_Component, new()
  {
    var component = new T();
    foreach (var (input, values) in inputs)
      component.Params.Input.First(p => p.Name == input).VolatileData.AddRange(values);
    component.ComputeData();
    return component;
  }

  public static (string, object[]) In(string input, params object[] values) => (input, values);

  public static object[] Out(this GH_Component component, int index) => component.Params.Output[index].VolatileData.ToArray();

  public static string[] Warnings(this GH_Component component) => component.RuntimeMessages(GH_RuntimeMessageLevel.Warning).Concat(component.RuntimeMessages(GH_RuntimeMessageLevel.Error)).ToArray();
}
