using Grasshopper;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;
using RhinoCodePlatform.GH;
using RhinoCodePlatform.GH.Context;
using System.Windows.Forms;
using RhinoCodePlatform.GH.UI;
using RhinoCodePlatform;
using Grasshopper.GUI;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed partial class ProjectComponent_2bdb6c7d : ProjectComponent_Base
    {
        private static readonly string s_scriptData = null;
        private static readonly string s_scriptIconData = null;
    }
}
