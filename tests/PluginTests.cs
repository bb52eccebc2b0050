using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grasshopper.Kernel;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using Xunit;
using static Host;

public class PluginTests
{
  static GH_Component[] AllComponents() => typeof(AssemblyInfo).Assembly.GetTypes()
    .Where(t => typeof(GH_Component).IsAssignableFrom(t) && !t.IsAbstract)
    .Select(t => (GH_Component)Activator.CreateInstance(t)).ToArray();

  [Fact]
  public void PluginLoadsWithEveryComponent()
  {
    var info = new AssemblyInfo();
    Assert.Equal("Cacomixtle.Components", info.AssemblyName);
    var components = AllComponents();
    Assert.Equal(24, components.Length);
    Assert.Equal(24, components.Select(c => c.ComponentGuid).Distinct().Count());
    Assert.IsType<ProjectComponent_5ceafde5_Attributes>(components.OfType<ProjectComponent_5ceafde5>().Single().Attributes);
  }

  [Fact]
  public void EveryComponentsMenuClipBoxAndDrawHooksRun()
  {
    foreach (var component in AllComponents())
    {
      component.ComputeData();
      using (var menu = new ToolStripDropDown())
        Assert.True(component.AppendMenuItems(menu));
      var args = new GH_PreviewArgs();
      component.DrawViewportWires(args);
      component.DrawViewportMeshes(args);
      Assert.False(component.ClippingBox.IsValid);
    }
  }

  class MenuScript : ProjectComponentScript
  {
    public override void Register(GH_Component component) { }
    public override void Solve(GH_Component component, IGH_DataAccess DA) { }
    public override void AppendAdditionalMenuItems(ToolStripDropDown menu, GH_Component component) => menu.Items.Add(component.ComponentGuid.ToString());
  }

  [Fact]
  public void ScriptMenuItemsReachEveryComponentsMenuInEitherArgumentOrder()
  {
    var field = typeof(ProjectComponent_Base).GetField("m_script", BindingFlags.NonPublic | BindingFlags.Instance);
    foreach (var component in AllComponents().Where(c => !(c is ProjectComponent_5ceafde5)))
    {
      field.SetValue(component, new MenuScript());
      using (var menu = new ToolStripDropDown())
      {
        component.AppendMenuItems(menu);
        Assert.Contains(menu.Items.Cast<ToolStripItem>(), item => item.Text == component.ComponentGuid.ToString());
      }
    }
  }

  [Fact]
  public void ListItemsWrapsPastTheEndAndForNegativeIndex()
  {
    var items = Solve<ProjectComponent_00c6179e>(In("List", "a", "b", "c", "d", "e"), In("Index", 3), In("Count", 4));
    Assert.Equal(new object[] { "d", "e", "a", "b" }, items.Out(0));
    var negative = Solve<ProjectComponent_00c6179e>(In("List", "a", "b", "c"), In("Index", -1), In("Count", 2));
    Assert.Equal(new object[] { "c", "a" }, negative.Out(0));
  }

  [Fact]
  public void ListItemsWarnsOnEmptyListOrCountBelowOne()
  {
    var empty = Solve<ProjectComponent_00c6179e>(In("List"), In("Index", 0), In("Count", 2));
    Assert.Empty(empty.Out(0));
    Assert.NotEmpty(empty.Warnings());
    var none = Solve<ProjectComponent_00c6179e>(In("List", "a"), In("Index", 0), In("Count", 0));
    Assert.Empty(none.Out(0));
    Assert.Contains("Count must be at least 1.", none.Warnings());
  }
}
