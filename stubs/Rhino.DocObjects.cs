// Plain stand-in for the Rhino document's layer and object tables (Rhino.DocObjects): in memory,
// layers found by full path ("Parent::Child"), objects held as copies of the added geometry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
  public partial class RhinoDoc
  {
    public LayerTable Layers { get; } = new LayerTable();
    public ObjectTable Objects { get; } = new ObjectTable();
  }
}

namespace Rhino.DocObjects
{
  public class Layer
  {
    public string Name { get; set; }
    public Guid ParentLayerId { get; set; }
    public Guid Id { get; internal set; }
    /// <summary>The names from the top-level layer down, joined by "::"; set when added to a table.</summary>
    public string FullPath { get; internal set; }
  }

  public class ObjectAttributes
  {
    public int LayerIndex { get; set; }
  }

  public class RhinoObject
  {
    internal RhinoObject(Guid id, GeometryBase geometry, ObjectAttributes attributes) { Id = id; Geometry = geometry; Attributes = attributes; }
    public Guid Id { get; }
    public GeometryBase Geometry { get; }
    public ObjectAttributes Attributes { get; }
  }
}

namespace Rhino.DocObjects.Tables
{
  public class LayerTable : IEnumerable<Layer>
  {
    readonly List<Layer> m_layers = new List<Layer>();
    public int Count => m_layers.Count;
    public Layer this[int index] => m_layers[index];
    public int FindByFullPath(string layerPath, int notFoundReturnValue)
    {
      int index = m_layers.FindIndex(l => l.FullPath == layerPath);
      return index < 0 ? notFoundReturnValue : index;
    }
    /// <summary>Adds the layer under its parent; -1 for an empty name, an unknown parent or an existing path.</summary>
    public int Add(Layer layer)
    {
      var parent = m_layers.FirstOrDefault(l => l.Id == layer.ParentLayerId);
      if (string.IsNullOrEmpty(layer.Name) || (layer.ParentLayerId != Guid.Empty && parent == null)) return -1;
      string path = parent == null ? layer.Name : parent.FullPath + "::" + layer.Name;
      if (FindByFullPath(path, -1) >= 0) return -1;
      m_layers.Add(new Layer { Name = layer.Name, ParentLayerId = layer.ParentLayerId, Id = Guid.NewGuid(), FullPath = path });
      return m_layers.Count - 1;
    }
    public IEnumerator<Layer> GetEnumerator() => m_layers.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class ObjectTable : IEnumerable<RhinoObject>
  {
    readonly List<RhinoObject> m_objects = new List<RhinoObject>();
    public int Count => m_objects.Count;
    public Guid Add(GeometryBase geometry, ObjectAttributes attributes)
    {
      var added = new RhinoObject(Guid.NewGuid(), geometry.Duplicate(), new ObjectAttributes { LayerIndex = attributes.LayerIndex });
      m_objects.Add(added);
      return added.Id;
    }
    public RhinoObject FindId(Guid id) => m_objects.FirstOrDefault(o => o.Id == id);
    /// <summary>
    /// The quiet argument is ignored here, while RhinoCommon uses it to hold back error messages.
    /// </summary>
    public bool Delete(Guid objectId, bool quiet) => m_objects.RemoveAll(o => o.Id == objectId) > 0;
    public IEnumerator<RhinoObject> GetEnumerator() => m_objects.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
