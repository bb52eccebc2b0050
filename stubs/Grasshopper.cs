// Plain stand-in for Grasshopper (the host's component kernel): only the types and members this
// plug-in calls. A component registers generic parameters, the host fills their data and calls
// ComputeData, which runs BeforeSolveInstance, one SolveInstance per iteration (item inputs
// matched by the longest list, list inputs whole) and AfterSolveInstance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rhino.Display;
using Rhino.Geometry;
using Point = Rhino.Geometry.Point;

namespace Grasshopper.Kernel
{
  public enum GH_Exposure { hidden = -1, primary = 2, secondary = 4, tertiary = 8 }
  public enum GH_LibraryLicense { unset, free, opensource }
  public enum GH_RuntimeMessageLevel { Blank, Remark, Warning, Error }
  public enum GH_ParamAccess { item, list, tree }

  public abstract class GH_AssemblyInfo
  {
    public virtual Guid Id => Guid.Empty;
    public virtual GH_LibraryLicense AssemblyLicense => GH_LibraryLicense.unset;
    public virtual string AssemblyName => null;
    public virtual string AssemblyVersion => null;
    public virtual string AssemblyDescription => null;
    public virtual string AuthorName => null;
    public virtual string AuthorContact => null;
    public virtual Bitmap AssemblyIcon => null;
  }

  /// <summary>The one parameter type: name, nickname, description, access, optional and its data.</summary>
  public class Param_GenericObject
  {
    public string Name { get; set; }
    public string NickName { get; set; }
    public string Description { get; set; }
    public GH_ParamAccess Access { get; set; }
    public bool Optional { get; set; }
    public List<object> VolatileData { get; } = new List<object>();
  }

  public class GH_ComponentParamServer
  {
    public List<Param_GenericObject> Input { get; } = new List<Param_GenericObject>();
    public List<Param_GenericObject> Output { get; } = new List<Param_GenericObject>();
    public bool RegisterInputParam(Param_GenericObject param) { Input.Add(param); return true; }
    public bool RegisterOutputParam(Param_GenericObject param) { Output.Add(param); return true; }
  }

  public interface IGH_DataAccess
  {
    int Iteration { get; }
    bool GetData<T>(int index, ref T destination);
    bool GetData<T>(string name, ref T destination);
    bool GetDataList<T>(int index, List<T> list);
    bool GetDataList<T>(string name, List<T> list);
    bool SetData(int index, object data);
    bool SetData(string name, object data);
    bool SetDataList(int index, IEnumerable data);
    bool SetDataList(string name, IEnumerable data);
  }

  public interface IGH_PreviewArgs
  {
    DisplayPipeline Display { get; }
    Color WireColour { get; }
    DisplayMaterial ShadeMaterial { get; }
  }

  public class GH_PreviewArgs : IGH_PreviewArgs
  {
    public DisplayPipeline Display { get; } = new DisplayPipeline();
    public Color WireColour { get; set; } = Color.FromArgb(150, 0, 0);
    public DisplayMaterial ShadeMaterial { get; set; } = new DisplayMaterial(Color.FromArgb(150, 0, 0));
  }

  public class GH_Document
  {
    public List<GH_Component> Objects { get; } = new List<GH_Component>();
    public bool AddObject(GH_Component obj, bool update) { Objects.Add(obj); return true; }
    public bool RemoveObject(GH_Component obj, bool update)
    {
      if (!Objects.Remove(obj)) return false;
      obj.RemovedFromDocument(this);
      return true;
    }
  }

  public abstract class GH_Component
  {
    protected GH_ComponentAttributes m_attributes;
    readonly List<KeyValuePair<GH_RuntimeMessageLevel, string>> m_messages = new List<KeyValuePair<GH_RuntimeMessageLevel, string>>();

    protected GH_Component(string name, string nickname, string description, string category, string subCategory)
    {
      Name = name; NickName = nickname; Description = description; Category = category; SubCategory = subCategory;
      RegisterInputParams(new GH_InputParamManager(this));
      RegisterOutputParams(new GH_OutputParamManager(this));
    }

    public string Name { get; set; }
    public string NickName { get; set; }
    public string Description { get; set; }
    public string Category { get; set; }
    public string SubCategory { get; set; }
    public GH_ComponentParamServer Params { get; } = new GH_ComponentParamServer();
    public abstract Guid ComponentGuid { get; }
    public virtual GH_Exposure Exposure => GH_Exposure.primary;
    public virtual bool Obsolete => false;
    protected virtual Bitmap Icon => null;
    public Bitmap Icon_24x24 => Icon;

    public GH_ComponentAttributes Attributes
    {
      get
      {
        if (m_attributes == null) CreateAttributes();
        return m_attributes;
      }
    }
    public virtual void CreateAttributes() { m_attributes = new GH_ComponentAttributes(this); }

    protected abstract void RegisterInputParams(GH_InputParamManager pManager);
    protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
    protected virtual void BeforeSolveInstance() { }
    protected abstract void SolveInstance(IGH_DataAccess DA);
    protected virtual void AfterSolveInstance() { }
    protected virtual void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) { }
    /// <summary>
    /// ClippingBox is always empty in this stub, unlike Grasshopper, where a component's default
    /// clipping box covers the preview of its output data.
    /// </summary>
    public virtual BoundingBox ClippingBox => BoundingBox.Empty;
    /// <summary>
    /// Both draw methods do nothing by default in this stub, unlike Grasshopper, where components
    /// draw their outputs' preview geometry unless they override them.
    /// </summary>
    public virtual void DrawViewportWires(IGH_PreviewArgs args) { }
    public virtual void DrawViewportMeshes(IGH_PreviewArgs args) { }
    public virtual void RemovedFromDocument(GH_Document document) { }

    /// <summary>The host's menu call: the component appends its items to the drop-down.</summary>
    public bool AppendMenuItems(ToolStripDropDown menu)
    {
      // Only the component's own items are appended here, unlike Grasshopper, whose menu call
      // first adds the standard items, such as Preview, Enable and Bake.
      AppendAdditionalComponentMenuItems(menu);
      return true;
    }

    public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
    {
      m_messages.Add(new KeyValuePair<GH_RuntimeMessageLevel, string>(level, text));
    }
    public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level)
    {
      return m_messages.Where(m => m.Key == level).Select(m => m.Value).ToList();
    }
    public GH_RuntimeMessageLevel RuntimeMessageLevel => m_messages.Count == 0 ? GH_RuntimeMessageLevel.Blank : m_messages.Max(m => m.Key);

    /// <summary>The host's solve: a required input without data stops the iterations with a warning.</summary>
    public virtual void ComputeData()
    {
      m_messages.Clear();
      foreach (var output in Params.Output) output.VolatileData.Clear();
      BeforeSolveInstance();
      var missing = Params.Input.FirstOrDefault(p => !p.Optional && p.VolatileData.Count == 0);
      if (missing != null)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input parameter " + missing.NickName + " failed to collect data");
      else
      {
        int count = Params.Input.Where(p => p.Access == GH_ParamAccess.item).Select(p => p.VolatileData.Count).DefaultIfEmpty(1).Max();
        for (int i = 0; i < Math.Max(count, 1); i++)
          SolveInstance(new GH_DataAccess(this, i));
      }
      AfterSolveInstance();
    }

    public class GH_InputParamManager
    {
      readonly GH_Component m_owner;
      public GH_InputParamManager(GH_Component owner) { m_owner = owner; }
      public int ParamCount => m_owner.Params.Input.Count;
    }

    public class GH_OutputParamManager
    {
      readonly GH_Component m_owner;
      public GH_OutputParamManager(GH_Component owner) { m_owner = owner; }
      public int ParamCount => m_owner.Params.Output.Count;
    }
  }

  /// <summary>Data access of one iteration; values are converted as Grasshopper's casts would.</summary>
  public class GH_DataAccess : IGH_DataAccess
  {
    readonly GH_Component m_owner;
    public GH_DataAccess(GH_Component owner, int iteration) { m_owner = owner; Iteration = iteration; }
    public int Iteration { get; }

    Param_GenericObject Find(List<Param_GenericObject> list, string name) =>
      list.FirstOrDefault(p => p.Name == name || p.NickName == name) ?? throw new ArgumentException("No parameter named " + name);

    public bool GetData<T>(int index, ref T destination)
    {
      var data = m_owner.Params.Input[index].VolatileData;
      if (data.Count == 0) return false;
      // A value that cannot be cast makes GetData return false here without a message, unlike
      // Grasshopper, which also adds a data-conversion error to the component.
      if (!TryCast(data[Math.Min(Iteration, data.Count - 1)], out T value)) return false;
      destination = value;
      return true;
    }
    public bool GetData<T>(string name, ref T destination) => GetData(m_owner.Params.Input.IndexOf(Find(m_owner.Params.Input, name)), ref destination);

    public bool GetDataList<T>(int index, List<T> list)
    {
      var data = m_owner.Params.Input[index].VolatileData;
      foreach (var item in data)
        if (TryCast(item, out T value)) list.Add(value);
      return data.Count > 0;
    }
    public bool GetDataList<T>(string name, List<T> list) => GetDataList(m_owner.Params.Input.IndexOf(Find(m_owner.Params.Input, name)), list);

    public bool SetData(int index, object data) { m_owner.Params.Output[index].VolatileData.Add(data); return true; }
    public bool SetData(string name, object data) { Find(m_owner.Params.Output, name).VolatileData.Add(data); return true; }
    public bool SetDataList(int index, IEnumerable data)
    {
      if (data != null) m_owner.Params.Output[index].VolatileData.AddRange(data.Cast<object>());
      return true;
    }
    public bool SetDataList(string name, IEnumerable data) => SetDataList(m_owner.Params.Output.IndexOf(Find(m_owner.Params.Output, name)), data);

    static bool TryCast<T>(object item, out T value)
    {
      value = default(T);
      if (item == null) return false;
      if (item is T same) { value = same; return true; }
      try
      {
        if (typeof(T) == typeof(string)) { value = (T)(object)item.ToString(); return true; }
        if (item is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
        {
          value = (T)System.Convert.ChangeType(item, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
          return true;
        }
      }
      catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { }
      object cast = GH_Convert.ToGeometry(item, typeof(T));
      if (cast is T geometry) { value = geometry; return true; }
      return false;
    }
  }

  /// <summary>Geometry casts between the Rhino stand-in's types, as Grasshopper's goo casts them.</summary>
  public static class GH_Convert
  {
    public static object ToGeometry(object item, Type target)
    {
      switch (item)
      {
        case Box box when target.IsAssignableFrom(typeof(Brep)): return Brep.CreateFromBox(box);
        case Polyline polyline when target.IsAssignableFrom(typeof(PolylineCurve)): return new PolylineCurve(polyline);
        case Rectangle3d rectangle when target.IsAssignableFrom(typeof(PolylineCurve)): return rectangle.ToNurbsCurve();
        case Point3d point when target.IsAssignableFrom(typeof(Point)): return new Point(point);
        case Point point when target == typeof(Point3d): return point.Location;
        case Surface surface when !(surface is BrepFace) && target.IsAssignableFrom(typeof(Brep)): return Brep.CreateFromSurface(surface);
        case Brep brep when brep.Faces.Count == 1 && target.IsAssignableFrom(typeof(Surface)): return brep.Faces[0].DuplicateSurface();
      }
      return null;
    }
  }

  public class GH_ComponentAttributes
  {
    public GH_ComponentAttributes(GH_Component owner) { Owner = owner; }
    public GH_Component Owner { get; }
  }
}

namespace Grasshopper.Kernel.Attributes { internal static class StandIn { } }
namespace Grasshopper.Kernel.Types { internal static class StandIn { } }
namespace Grasshopper.Kernel.Types.Transforms { internal static class StandIn { } }
namespace Grasshopper.Kernel.Data { internal static class StandIn { } }
namespace Grasshopper.Kernel.Parameters { internal static class StandIn { } }
namespace Grasshopper.Kernel.Parameters.Hints { internal static class StandIn { } }
namespace Grasshopper.Kernel.Special { internal static class StandIn { } }
namespace Grasshopper.Kernel.Groups { internal static class StandIn { } }
namespace Grasshopper.Kernel.Geometry { internal static class StandIn { } }
namespace Grasshopper.Kernel.Expressions { internal static class StandIn { } }
namespace Grasshopper.Kernel.Components { internal static class StandIn { } }
namespace Grasshopper { internal static class StandIn { } }
namespace Grasshopper.GUI { internal static class StandIn { } }
namespace Grasshopper.GUI.Canvas { internal static class StandIn { } }
namespace Grasshopper.Documentation { internal static class StandIn { } }
namespace GH_IO.Serialization { internal static class StandIn { } }
