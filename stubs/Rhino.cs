// Plain stand-in for Rhino's document (RhinoDoc): an in-memory document that the plug-in's code
// reads its tolerances from; the namespaces the plug-in imports from Rhino each hold a type here.
namespace Rhino
{
  public partial class RhinoDoc
  {
    public static RhinoDoc ActiveDoc { get; set; } = new RhinoDoc();
    public double ModelAbsoluteTolerance { get; set; } = 0.001;
    public double ModelAngleToleranceRadians { get; set; } = System.Math.PI / 180.0;
  }
}

namespace Rhino.Collections { internal static class StandIn { } }
namespace Rhino.Geometry.Collections { internal static class StandIn { } }
namespace Rhino.DocObjects { internal static class StandIn { } }
namespace Rhino.UI { internal static class StandIn { } }
namespace Rhino.Runtime { internal static class StandIn { } }
namespace Rhino.Runtime.CodePlatform.Rhino3D { internal static class StandIn { } }
namespace Rhino.Render { internal static class StandIn { } }
namespace Rhino.Input { internal static class StandIn { } }
