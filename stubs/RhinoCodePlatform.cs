// Plain stand-in for Rhino's script platform: the plug-in only imports these namespaces, so each
// holds a type and nothing more.
namespace RhinoCodePlatform.GH { internal static class StandIn { } }
namespace RhinoCodePlatform.GH.SmartTypes { internal static class StandIn { } }
namespace RhinoCodePlatform.GH.SmartHints { internal static class StandIn { } }
namespace RhinoCodePlatform.GH.UI { internal static class StandIn { } }
namespace RhinoCodePlatform.GH.Exceptions { internal static class StandIn { } }
namespace RhinoCodePlatform.GH.Context { internal static class StandIn { } }
namespace RhinoCodePlatform.Script { internal static class StandIn { } }
namespace proto { internal static class StandIn { } }
namespace proto.proto { internal static class StandIn { } }
