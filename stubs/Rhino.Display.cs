// Plain stand-in for Rhino's display pipeline (Rhino.Display): it draws nothing on screen and
// records each call, what was drawn and in which colour, so the host can report a preview.
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
  public class DisplayMaterial
  {
    public DisplayMaterial(Color diffuse) { Diffuse = diffuse; }
    public Color Diffuse { get; set; }
  }

  public class DisplayPipeline
  {
    /// <summary>One line per call: the call, what it drew and the colour.</summary>
    public List<string> Record { get; } = new List<string>();
    void Add(string call, object what, Color colour) => Record.Add(call + " " + what + " #" + (colour.ToArgb() & 0xffffff).ToString("x6"));
    public void DrawCurve(Curve curve, Color color) => Add("DrawCurve", curve, color);
    public void DrawCurve(Curve curve, Color color, int thickness) => Add("DrawCurve", curve, color);
    public void DrawPoint(Point3d point, Color color) => Add("DrawPoint", point, color);
    public void DrawBrepWires(Brep brep, Color color) => Add("DrawBrepWires", brep, color);
    public void DrawBrepShaded(Brep brep, DisplayMaterial material) => Add("DrawBrepShaded", brep, material.Diffuse);
    public void DrawMeshWires(Mesh mesh, Color color) => Add("DrawMeshWires", mesh, color);
    public void DrawMeshShaded(Mesh mesh, DisplayMaterial material) => Add("DrawMeshShaded", mesh, material.Diffuse);
  }
}
