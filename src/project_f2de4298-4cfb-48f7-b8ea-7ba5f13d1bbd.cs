/*
 * Defines a Grasshopper component that hosts an embedded script, passing the script source, icon
 * text, names, description and category to the base class constructor. Each solve phase, menu
 * build and viewport preview call is forwarded to the inherited m_script object, and each forward
 * is skipped when m_script is null. Removing the component from a document disposes that script
 * through the plugin before the base cleanup runs.
 */
using System;
using ST = RhinoCodePlatform.GH.SmartTypes;
using SH = RhinoCodePlatform.GH.SmartHints;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System.Runtime.CompilerServices;
using RhinoCodePlatform.GH;
using Rhino;
using Rhino.Geometry;
using Rhino.Display;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  public sealed class ProjectComponent_f2de4298 : ProjectComponent_Base
  {
    /// <summary>
    /// Source text for the base constructor; its Script class repeats this component's Guid and
    /// Exposure, so a change to either must be made in both places.
    /// </summary>
    private static readonly string s_scriptData = @"sealed partial class Script
{
}

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Concurrent;
  
  using Grasshopper;
  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Data;
  using Grasshopper.Kernel.Types;
  
  using Rhino;
  using Rhino.Geometry;
  using Rhino.Collections;
  using Rhino.Display;
  
  [Species(""project.f2de4298-4cfb-48f7-b8ea-7ba5f13d1bbd"")]
  public sealed partial class Script : GH_Record
  {
    public override bool Obsolete => false;
    public override Guid ComponentGuid => new(""f2de4298-4cfb-48f7-b8ea-7ba5f13d1bbd"");
    public override GH_Exposure Exposure => GH_Exposure.primary;
  }
}";
    /// <summary>
    /// Icon text passed as the second constructor argument and kept as opaque data.
    /// </summary>
    private static readonly string s_scriptIconData = @"iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAHx0lEQVRYR63XeVCU9xnA8XfJhz3oHX/FEmO7S+Jghd0E7Dl2Je5PsE1i2mQ8GHU81hMRdyCuoigook5aUDRojMdyVsujkeROIzW0nbadaY3TzgNpzTE9prmTAXl73ve3qIAcS2y/f/3mXd73+/x+z/Ecv8mj18342Ow1t/SO6iO92/lqb8+iols3+Ny/BxRERvJVXJOT1/Ta7XEWXDgCgMJMYFxpK2FgIfAvYFwZUAZcBS4CLwDfyASoxTsgCfjR4JX/BszBrVjA9zUYv5Kvemb9TWD3QABu4Epe65y1oCjwX2AeEA+cAdqBEUAUsANoESaN2QK4BJQCDqADSAFagZuAC3gIWAzYgZ8BseANsLQfAshEBScUFrHhObCzD2AyELoavq+VqbIA6JCdTstvjRqBpsBY4FPhGQc8LExiObAMeAmoFO/9wHzgsJxMgFNADLACqAGGAp2AXbjrbMYAZgOtQC4wE7AAd52tmC639LwdneMJeB5oAyzSiQCxwJQeNpUCCt3PAhTSzqxIJUBvZ3PlUfiwoEWYTnX64Gk5A7OA/d0JINW9AzwF5AMXWB94vycACfFDcMAIKbLXuLXlLPKs3u8k59QpTC6TO3WBAH5Zymd/4wtWbthodvc3AQ0iN5+n58YTILG5AN8B/cArYCsrKh5sDJZxLjMTQ26uO0kXCODo4RQPHZp/OhAIWPvrcoHAf4RkHT/PnNmLN8TenjPb/eyBOwAIpG2eIZWWLYKyauVcALS/Fx3o9/lGqV4vdd5CuK6j4+6vnTLF/bzEXyQk22/z8/iohXXzQF7uXYAt4qMflq5b6SnbWsYRsaFOyBc7bqdtmWmVSnmzjJwiMhiURocLeLhPgb179zpCoVBm3wAi15pM5eZCihYW3gN47MUXC20el0fqRM5v2kTNli3unoZ16+zYbDxTUsLxqlMMGTKEQE4Or1W/hlarZYLBgF6vJxwOEwgEuPDZRb5qa0Oj0TB86FBOnDjhTkrMyHjMbP5ch2B3upPUWi0Dg45NCxcT8PsZhNmsJisqgGKLBUfsbV51NRPHT+DO8OH42vy0GQycONHCiSAAlHYi9FappKQTQDYwXpwqcB3YCNQBH/Y0IycnR9RSiUqV2P371w0NjeJ2KbTGagWSwGfApfYDoFBXdZO8CFgblQSsFCSNApYDB4Bfy3aMBqYBLwPvAbfo+B4LXHlZ6pR7ARQFwDZgF/BdFQAzgC+BRqBJPswEkhKJVidRiYj4XJSlEQ/T9foHu5UNAAPUgxnEciCA+gJgMz27hpjx0NVV3mTK7t8gEGgGXhfXEWAucFUNKCaUbjb8APxH3EnA6B68dwL/TE3NMgT1enV6wqCEPBvweg9ubwEvClYkA2dV6GwDooFQh/opwIdyA2QSVy3wM6BD5Cpga1+j6T2WL18WEg7fTkz84+UVZ87ghGYuYBYceRLwCODtaBgNbANO9DZOEuz6H2C4/DAXGAJcAMYBH/Q3UA+T/qGAe/APXw38R74H3ygkpbf7F4DPuqMBxgBxiksZdRPoboz8lY4+JyOgvOxrG0oPmK6Q3g6c6iUCiL//BWSGxeJ5w/2CAAAAAElFTkSuQmCC";

    /// <summary>
    /// Has no initializer, so it reports false, matching the Obsolete value inside s_scriptData.
    /// </summary>
    public override bool Obsolete { get; }
    public override Guid ComponentGuid { get; } = new Guid("f2de4298-4cfb-48f7-b8ea-7ba5f13d1bbd");
    public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

    /// <summary>
    /// The description holds two translations in one string, separated by a vertical bar.
    /// </summary>
    public ProjectComponent_f2de4298()
      : base(s_scriptData, s_scriptIconData, "Orient by Points", "Orient by Points", "Orients a geometry by a source plane defined with three points, to a world-aligned target plane centered at the geometry centroid. | Orienta una geometria usando un plano fuente con tres puntos hacia un plano objetivo alineado al mundo con origen en el centroide.", "Cacomixtle", "Utils") { }

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      // Base items are added first so the script's items appear after the standard menu entries.
      base.AppendAdditionalComponentMenuItems(menu);
      m_script?.AppendAdditionalMenuItems(this, menu);
    }
    /// <summary>
    /// Both registrations are empty, so no parameters are added at this point.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) { }
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) { }
    protected override void BeforeSolveInstance()
    {
      // Like the other forwards, this does nothing while m_script is null.
      m_script?.BeforeSolve(this);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      m_script?.Solve(this, DA);
    }
    protected override void AfterSolveInstance()
    {
      m_script?.AfterSolve(this);
    }

    public override void RemovedFromDocument(GH_Document document)
    {
      // The script is disposed before the base removal runs, while the component is still attached
      // to the document.
      ProjectComponentPlugin.DisposeScript(this, m_script);
      base.RemovedFromDocument(document);
    }

    public override BoundingBox ClippingBox
    {
      get
      {
        // When there is no script, or the script returns null, the empty box adds nothing to the
        // preview bounds.
        return m_script?.GetClipBox(this) ?? BoundingBox.Empty;
      }
    }
    public override void DrawViewportWires(IGH_PreviewArgs args)
    {
      m_script?.DrawWires(this, args);
    }
    public override void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      // Wire and mesh drawing are both handed to the script, which decides what to draw in each
      // pass.
      m_script?.DrawMeshes(this, args);
    }
  }
}
