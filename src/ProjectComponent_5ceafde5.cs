//
// ComponentProject.cs
//
#pragma warning disable 0105
using System;
using System.Dynamic;
using Anything = System.Object;

using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using RhinoCodePlatform.GH;
using RhinoCodePlatform.Script;

using proto;
using PROTO = global::proto.proto;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
/// <summary>
/// A Grasshopper component type that hands null and empty strings to its base constructor, reports
/// a fixed identifier, and replaces the default attributes with its own attributes class.
/// </summary>
public sealed class ProjectComponent_5ceafde5 : ProjectComponent_Base
{
  public override Guid ComponentGuid => _guid;
  /// <summary>
  /// Being static, every instance reports this same GUID.
  /// </summary>
  private static readonly Guid _guid = new Guid("5CEAFDE5-6C96-5539-E0D4-C10BCDF42496");
  public ProjectComponent_5ceafde5() : base(null, null, "", "", "", "", "") { }
  public override void CreateAttributes()
  {
    // The attributes object is built around this component instance.
    m_attributes = new ProjectComponent_5ceafde5_Attributes(this);
  }
}
#pragma warning restore 0105
}
