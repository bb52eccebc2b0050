using System;
using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Creates each component's script and disposes of it when the component is removed.</summary>
  public static class ProjectComponentPlugin
  {
    /// <summary>
    /// The script of ProjectComponent_X is the class ProjectComponent_X_Script; it registers the
    /// component's parameters. A component without one gets no script.
    /// </summary>
    public static ProjectComponentScript CreateScript(GH_Component component, string scriptData)
    {
      Type type = typeof(ProjectComponentPlugin).Assembly.GetType(component.GetType().FullName + "_Script");
      if (type == null)
        return null;
      var script = (ProjectComponentScript)Activator.CreateInstance(type);
      script.ScriptData = scriptData;
      script.Register(component);
      return script;
    }

    public static void DisposeScript(GH_Component component, ProjectComponentScript script)
    {
      script?.Dispose();
    }
  }
}
