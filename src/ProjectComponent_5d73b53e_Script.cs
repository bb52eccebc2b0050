/*
 * Cuts interlocking slots into planar section curves so they can fit together as a waffle. Each
 * pair of sections whose planes cross gets two opposing slots along the shared stretch of the line
 * where their planes meet. Slots are gathered for each section; each section minus its slots then
 * becomes planar Breps, and the slot rectangles are output as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>
  /// Waffle Support: where two non-parallel sections cross, the segment of their planes' line that
  /// lies in both gets a Thickness-wide slot, the first section's from the segment's start to its
  /// middle, the second's from its end to its middle; the plates are the sections less their slots.
  /// </summary>
  public sealed class ProjectComponent_5d73b53e_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Curves", "Planar closed section curves.", GH_ParamAccess.list);
      AddInput(component, "Thickness", "Plate thickness: the width of the slots.");
      AddOutput(component, "Plates", "The slotted plates.", GH_ParamAccess.list);
      AddOutput(component, "Slots", "The slot outlines.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var sections = new List<Curve>();
      double thickness = 0;
      DA.GetDataList(0, sections);
      DA.GetData(1, ref thickness);
      double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
      var planes = new Plane[sections.Count];
      // Any stops at the first section that fails, but a failure ends the solve with a warning, so
      // when there is no problem every entry of planes has been filled by TryGetPlane.
      string problem = sections.Count < 2 ? "At least two sections are needed."
        : thickness <= 0 ? "Thickness must be greater than 0."
        : Enumerable.Range(0, sections.Count).Any(i => !sections[i].IsClosed || !sections[i].TryGetPlane(out planes[i], tolerance)) ? "Every section must be a planar closed curve." : null;
      if (problem != null)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, problem);
        return;
      }
      var slots = sections.Select(_ => new List<Curve>()).ToArray();
      for (int i = 0; i < sections.Count; i++)
        for (int j = i + 1; j < sections.Count; j++)
        {
          // Parallel planes have no intersection line, so the pair is skipped.
          if (!Intersection.PlanePlane(planes[i], planes[j], out Line line)) continue;
          var a = Intersection.CurvePlane(sections[i], planes[j], tolerance);
          var b = Intersection.CurvePlane(sections[j], planes[i], tolerance);
          if (a == null || b == null) continue;
          var x = line.Direction / line.Length;
          Func<CurveIntersections, IEnumerable<double>> along = hits => hits.Select(hit => (hit.PointA - line.From) * x);
          // Positions are signed distances from the line's start along its unit direction, and
          // start and end bound the stretch both sections cover: hits at 0 and 10 for one section
          // and 4 and 14 for the other give 4 to 10, middle 7.
          double start = Math.Max(along(a).Min(), along(b).Min()), end = Math.Min(along(a).Max(), along(b).Max()), middle = 0.5 * (start + end);
          if (end - start <= tolerance) continue;
          // each slot runs past its plate's edge by thickness, so the difference cuts clean through it
          Func<Plane, double, double, Curve> slot = (section, from, to) => new Rectangle3d(new Plane(line.From, x, Vector3d.CrossProduct(section.ZAxis, x)),
            new Interval(from, to), new Interval(-0.5 * thickness, 0.5 * thickness)).ToNurbsCurve();
          // Each rectangle lies in its own section's plane and is Thickness wide across the line,
          // so the first section is cut from start to the middle and the second from the middle to
          // end; the two slots meet at the middle.
          slots[i].Add(slot(planes[i], start - thickness, middle));
          slots[j].Add(slot(planes[j], middle, end + thickness));
        }
      if (slots.All(s => s.Count == 0))
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "No two sections cross.");
        return;
      }
      var plates = new List<Brep>();
      for (int i = 0; i < sections.Count; i++)
        plates.AddRange(Brep.CreatePlanarBreps(slots[i].Count == 0 ? new[] { sections[i] } : Curve.CreateBooleanDifference(sections[i], slots[i], tolerance), tolerance));
      DA.SetDataList(0, plates);
      DA.SetDataList(1, slots.SelectMany(s => s));
    }
  }
}
