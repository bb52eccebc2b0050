using System;
using System.Drawing;
using System.IO;
using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Base of every component: holds the script the plug-in creates for it and the icon decoded
  /// from its icon data. The script data is handed on as it is.
  /// </summary>
  public abstract class ProjectComponent_Base : GH_Component
  {
    protected readonly ProjectComponentScript m_script;
    readonly Bitmap m_icon;

    protected ProjectComponent_Base(string script_data, string script_data_icon, string component_name, string component_nickname, string component_description, string category, string subcategory)
      : base(component_name, component_nickname, component_description, category, subcategory)
    {
      m_icon = DecodeIcon(script_data_icon);
      m_script = ProjectComponentPlugin.CreateScript(this, script_data);
    }

    protected override Bitmap Icon => m_icon;

    /// <summary>The script registers the parameters and solves; a component without one does neither.</summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager) { }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager) { }
    protected override void SolveInstance(IGH_DataAccess DA) { }

    /// <summary>A base64 image, decoded as AssemblyInfo decodes its icons; anything else gives no icon.</summary>
    static Bitmap DecodeIcon(string data)
    {
      if (string.IsNullOrEmpty(data)) return null;
      try
      {
        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
        {
          var icon = new Bitmap(stream);
          return icon.Width > 0 ? icon : null;
        }
      }
      catch (Exception e) when (e is FormatException || e is ArgumentException)
      {
        return null;
      }
    }
  }
}
