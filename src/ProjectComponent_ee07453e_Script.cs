/*
 * Lays out a grid of rectangles on the world XY plane. The grid is ExtentX by ExtentY cells of
 * SizeX by SizeY and is centred on Center. The cells are output one row along X after another,
 * going up in Y.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
  /// <summary>Grid From Center Point: ExtentX by ExtentY cells of SizeX by SizeY, row by row, centred on Center.</summary>
  public sealed class ProjectComponent_ee07453e_Script : ProjectComponentScript
  {
    public override void Register(GH_Component component)
    {
      AddInput(component, "Center", "Centre of the grid.");
      AddInput(component, "SizeX", "Cell size along world X.");
      AddInput(component, "SizeY", "Cell size along world Y.");
      AddInput(component, "ExtentX", "Number of cells along X.");
      AddInput(component, "ExtentY", "Number of cells along Y.");
      AddOutput(component, "Cells", "The grid's cells.", GH_ParamAccess.list);
    }

    public override void Solve(GH_Component component, IGH_DataAccess DA)
    {
      var center = Point3d.Origin;
      double sizeX = 0, sizeY = 0;
      int countX = 0, countY = 0;
      DA.GetData(0, ref center);
      DA.GetData(1, ref sizeX);
      DA.GetData(2, ref sizeY);
      DA.GetData(3, ref countX);
      DA.GetData(4, ref countY);
      // Both sizes and both counts are checked together; when both kinds are wrong, the message
      // names only the sizes.
      if (sizeX <= 0 || sizeY <= 0 || countX < 1 || countY < 1)
      {
        component.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, sizeX <= 0 || sizeY <= 0 ? "SizeX and SizeY must be greater than 0." : "ExtentX and ExtentY must be at least 1.");
        return;
      }
      // The capacity is set to the exact number of cells that the loops add.
      var cells = new List<Rectangle3d>(countX * countY);
      // Y is the outer loop, so each row along X is finished before the next row starts: with 2 by
      // 2 cells, the order is (0,0), (1,0), (0,1), (1,1).
      for (int j = 0; j < countY; j++)
        for (int i = 0; i < countX; i++)
        {
          var plane = Plane.WorldXY;
          // A Rectangle3d spans from its plane's origin towards +X and +Y, so each origin is a
          // lower-left corner. Dividing by 2.0 keeps odd counts centred: with countX 3 and sizeX
          // 2, the corners sit at -3, -1 and 1, so the grid spans -3 to 3 about Center.
          plane.Origin = center + new Vector3d((i - countX / 2.0) * sizeX, (j - countY / 2.0) * sizeY, 0);
          cells.Add(new Rectangle3d(plane, sizeX, sizeY));
        }
      DA.SetDataList(0, cells);
    }
  }
}
