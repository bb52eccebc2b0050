// The host's part: loads the plug-in assembly as Grasshopper does, prints the plug-in and its
// toolbar, and, given a component name and Input=value arguments, solves that component and
// prints its outputs, runtime messages, preview and the Rhino document's layers and objects.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Grasshopper.Kernel;
using Rhino.Geometry;

static class Program
{
  /// <summary>
  /// With no arguments it lists every component; otherwise it solves the named component and
  /// returns 0, or returns 1 when the name or an input argument does not match.
  /// </summary>
  static int Main(string[] args)
  {
    var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cacomixtle.Components.dll"));
    var info = (GH_AssemblyInfo)Activator.CreateInstance(assembly.GetTypes().First(t => typeof(GH_AssemblyInfo).IsAssignableFrom(t)));
    // Only concrete component types with a parameterless constructor are instantiated, and their
    // Params are read right after construction.
    var components = assembly.GetTypes()
      .Where(t => typeof(GH_Component).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
      .Select(t => (GH_Component)Activator.CreateInstance(t)).ToList();
    if (args.Length == 0)
    {
      Console.WriteLine($"{info.AssemblyName} {info.AssemblyVersion} by {info.AuthorName}");
      // Categories, subcategories and names are each sorted; an empty category or name is printed
      // as a placeholder.
      foreach (var category in components.GroupBy(c => c.Category).OrderBy(g => g.Key))
      {
        Console.WriteLine(category.Key.Length == 0 ? "(no category)" : category.Key);
        foreach (var sub in category.GroupBy(c => c.SubCategory).OrderBy(g => g.Key))
        {
          Console.WriteLine("  " + sub.Key);
          foreach (var c in sub.OrderBy(c => c.Name))
            Console.WriteLine($"    {(c.Name.Length == 0 ? "(no name)" : c.Name)} ({string.Join(", ", c.Params.Input.Select(p => p.Name))} -> {string.Join(", ", c.Params.Output.Select(p => p.Name))})");
        }
      }
      return 0;
    }
    // Names match exactly and case-sensitively; when names repeat, the first component found wins.
    var component = components.FirstOrDefault(c => c.Name == args[0]);
    if (component == null)
    {
      Console.Error.WriteLine("No component named " + args[0]);
      return 1;
    }
    foreach (var arg in args.Skip(1))
    {
      int eq = arg.IndexOf('=');
      // The text before the first '=' must name an input; an argument without '=' or with an
      // unknown name stops the run with exit code 1.
      var param = eq < 0 ? null : component.Params.Input.FirstOrDefault(p => p.Name == arg.Substring(0, eq));
      if (param == null)
      {
        Console.Error.WriteLine($"{component.Name} has no input {arg}; inputs: {string.Join(", ", component.Params.Input.Select(p => p.Name))}");
        return 1;
      }
      // Values are split on ';' with empty pieces dropped, then each is parsed and appended, so
      // repeating an input adds to it: List=1;2;;x gives 1, 2 and the text x.
      param.VolatileData.AddRange(arg.Substring(eq + 1).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Parse));
    }
    var document = new GH_Document();
    document.AddObject(component, false);
    component.ComputeData();
    foreach (var output in component.Params.Output)
    {
      // Geometry and other values that are not IConvertible each go on their own indented line;
      // numbers, text and booleans stay on the name's line.
      var values = output.VolatileData.Select(v => v is GeometryBase || !(v is IConvertible) ? "\n  " + v : " " + v);
      Console.WriteLine(output.Name + ":" + string.Concat(values));
    }
    foreach (GH_RuntimeMessageLevel level in Enum.GetValues(typeof(GH_RuntimeMessageLevel)))
      foreach (var message in component.RuntimeMessages(level))
        Console.WriteLine($"{level}: {message}");
    var preview = new GH_PreviewArgs();
    // Wires and meshes draw into the same preview record, so the clip box is printed only when
    // either of them drew something.
    component.DrawViewportWires(preview);
    component.DrawViewportMeshes(preview);
    Console.WriteLine("Preview: " + (preview.Display.Record.Count == 0 ? "nothing drawn" : "clip box " + component.ClippingBox));
    foreach (var line in preview.Display.Record)
      Console.WriteLine("  " + line);
    var doc = Rhino.RhinoDoc.ActiveDoc;
    if (doc.Layers.Count + doc.Objects.Count > 0)
    {
      Console.WriteLine("Document layers: " + string.Join(", ", doc.Layers.Select(l => l.FullPath)));
      Console.WriteLine("Document objects:");
      foreach (var obj in doc.Objects)
        Console.WriteLine($"  {obj.Id} on {doc.Layers[obj.Attributes.LayerIndex].FullPath}: {obj.Geometry}");
    }
    return 0;
  }

  /// <summary>
  /// Splits on commas and spaces using the invariant culture, so "1,2 3" gives 1, 2 and 3.
  /// </summary>
  static double[] Numbers(string text) => text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

  /// <summary>number, integer, true/false, text, point x,y,z, colour #rrggbb, box:, mesh:, polyline:, plane:</summary>
  static object Parse(string text)
  {
    // The text before the first colon picks a geometry kind. Without a colon, rest is the whole
    // text, and an unknown prefix falls through to the checks below, which test the whole text.
    int colon = text.IndexOf(':');
    string kind = colon < 0 ? "" : text.Substring(0, colon), rest = text.Substring(colon + 1);
    switch (kind)
    {
      // The six numbers are the box's minimum x, y and z, then its maximum x, y and z; the mesh
      // has one face on each side of the box.
      case "box": { var n = Numbers(rest); return Brep.CreateFromBox(new BoundingBox(n[0], n[1], n[2], n[3], n[4], n[5])); }
      case "mesh": { var n = Numbers(rest); return Mesh.CreateFromBox(new BoundingBox(n[0], n[1], n[2], n[3], n[4], n[5]), 1, 1, 1); }
      // The first three numbers are the origin and the last three are the normal.
      case "plane": { var n = Numbers(rest); return new Plane(new Point3d(n[0], n[1], n[2]), new Vector3d(n[3], n[4], n[5])); }
      case "polyline":
        // Points are separated by spaces, and each is written as x,y,z.
        return new PolylineCurve(rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => { var n = Numbers(p); return new Point3d(n[0], n[1], n[2]); }));
    }
    // The order of the checks decides the type: "3" becomes an int, "3.5" a double, true or True a
    // bool, #rrggbb a colour, three comma-separated numbers a point, and anything else stays text.
    if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
    if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
    if (bool.TryParse(text, out bool b)) return b;
    if (text.StartsWith("#") && text.Length == 7) return ColorTranslator.FromHtml(text);
    var parts = text.Split(',');
    if (parts.Length == 3 && parts.All(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
    {
      var n = Numbers(text);
      return new Point3d(n[0], n[1], n[2]);
    }
    return text;
  }
}
