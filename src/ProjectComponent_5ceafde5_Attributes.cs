/*
 * Gives ProjectComponent_5ceafde5 Grasshopper's standard component attributes on the canvas, with
 * no behaviour of its own.
 */
using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>The canvas attributes of ProjectComponent_5ceafde5.</summary>
  public sealed class ProjectComponent_5ceafde5_Attributes : GH_ComponentAttributes
  {
    public ProjectComponent_5ceafde5_Attributes(GH_Component owner) : base(owner) { }
  }
}
