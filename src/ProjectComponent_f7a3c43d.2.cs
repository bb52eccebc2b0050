using RhinoCodePlatform.GH;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed partial class ProjectComponent_f7a3c43d : ProjectComponent_Base
    {
        private static readonly string s_scriptData = null;
        private static readonly string s_scriptIconData = null;
    }
}
