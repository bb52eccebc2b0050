/*
 * Converts a SubD, or a mesh first made into a SubD, into a Brep, passing the Packed flag and an
 * extraordinary-vertex option chosen by number to the conversion; an unusable input, an option
 * number out of range or a failed conversion leaves the output empty with a warning.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>SubD to Brep: the SubD (a mesh is turned into one first) as a Brep, with the given options.</summary>
  public sealed class ProjectComponent_871ea1bd_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "SubD", "SubD, or a mesh to turn into one.");
      AddInput(component, "Packed", "Pack faces into larger ones where they can be.");
      AddInput(component, "Extraordinary", "Extraordinary vertex processing: 0 None, 1 LocalG1, 2 LocalG2, 3 LocalG1x.");
      AddOutput(component, "Brep", "The SubD as a Brep.");
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      object input = null;
      bool packed = false;
      int extraordinary = 0;
      DA.GetData(0, ref input);
      DA.GetData(1, ref packed);
      DA.GetData(2, ref extraordinary);
      // A SubD is used as it is, a mesh is converted with SubD.CreateFromMesh, and any other input
      // leaves subd null.
      var subd = input as SubD ?? (input is Mesh mesh ? SubD.CreateFromMesh(mesh) : null);
      // The range is checked before the cast below, because C# lets any int be cast to an enum,
      // even one with no matching member.
      if (subd == null || extraordinary < 0 || extraordinary > 3)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, subd == null ? "SubD must be a SubD or a valid mesh." : "Extraordinary must be 0 to 3.");
        return;
      }
      // The number is cast straight to the enum, so 0 to 3 must match the enum's own numbering of
      // None, LocalG1, LocalG2 and LocalG1x.
      var brep = subd.ToBrep(new SubDToBrepOptions(packed, (SubDToBrepOptions.ExtraordinaryVertexProcessOption)extraordinary));
      if (brep == null)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The SubD could not be converted.");
        return;
      }
      DA.SetData(0, brep);
    }
  }
}
