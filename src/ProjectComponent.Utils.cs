/*
 * Defines a Grasshopper component that forwards its menu, solve, preview and cleanup work to the
 * script object in m_script, calling members on it through dynamic dispatch. Each forwarding
 * member first checks m_script for null and then does nothing, or returns an empty box in the case
 * of ClippingBox. During a solution Grasshopper calls BeforeSolveInstance, then SolveInstance,
 * then AfterSolveInstance, and each one forwards to the matching script member.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types.Transforms;
using Grasshopper.Kernel.Data;
using System.Drawing.Drawing2D;

using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Runtime;
using Rhino.UI;

using RhinoCodePlatform.Rhino3D.Projects.Plugin.GH;


using GH_Kernel = Grasshopper.Kernel;  
using Object = System.Object;



namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
	public sealed partial class ProjectComponent_97c91738 : ProjectComponent_Base
	{
		/// <summary>
		/// Both are null and are passed as the script and icon data to the base constructor.
		/// </summary>
		private static readonly string s_scriptData = null;
		private static readonly string s_scriptIconData = null;

		public override Boolean Obsolete
		{
			get
			{
				return false;
			}
		}

		/// <summary>Gets the unique ID for this component. Do not change this ID after release.</summary>
		public override Guid ComponentGuid { get; } = new Guid("97c91738-3f42-4abd-af81-2dc875a7973c");

		/// <summary>Gets the exposure level for this component.</summary>
		public override GH_Exposure Exposure => GH_Exposure.primary;

		/// <summary>
		/// Creates a new instance of the component.
		/// </summary>
		public ProjectComponent_97c91738() : base(ProjectComponent_97c91738.s_scriptData, ProjectComponent_97c91738.s_scriptIconData, "Cutter Plane", "Cutter Plane", "Builds a plane at Origin, rotates by AngleA(Y)/AngleB(X)/AngleC(Z); creates SizeX/SizeY rectangular surface and outputs normal. | Crea un plano en Origin, rota con AngleA(Y)/AngleB(X)/AngleC(Z); genera superficie rectangular SizeX/SizeY y entrega su normal.", "Cacomixtle", "Utils")
		{
		}



		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			base.AppendAdditionalComponentMenuItems(menu);
			if (m_script == null)
				return;

			// The dynamic cast binds AppendAdditionalMenuItems at run time, so a script without
			// that member throws a RuntimeBinderException here instead of failing to compile.
			dynamic script = m_script;
			script.AppendAdditionalMenuItems(menu, this);
		}



		/// <summary>
		/// No parameters are registered by these two overrides, so any inputs or outputs the
		/// component shows are not added here.
		/// </summary>
		protected override void RegisterInputParams(GH_InputParamManager pManager) { }
		protected override void RegisterOutputParams(GH_OutputParamManager pManager) { }

		protected override void BeforeSolveInstance()
		{
			if (m_script == null)
				return;

			dynamic script = m_script;
			script.BeforeSolve(this);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			if (m_script == null)
				return;

			dynamic script = m_script;
			script.Solve(this, DA);
		}

		protected override void AfterSolveInstance()
		{
			if (m_script == null)
				return;

			dynamic script = m_script;
			script.AfterSolve(this);
		}

		public override void RemovedFromDocument(GH_Document document)
		{
			// Disposal is requested before the base removal runs, and it happens even when
			// m_script is null, since no null check comes first.
			ProjectComponentPlugin.DisposeScript(this, m_script);
			base.RemovedFromDocument(document);
		}

		public override BoundingBox ClippingBox
		{
			get
			{
				if (m_script == null)
					return BoundingBox.Empty;

				dynamic comp = m_script;
				// The dynamic result is converted to BoundingBox on return, so a script that
				// returns another type throws at run time.
				return comp.GetClipBox(this);
			}
		}

		public override void DrawViewportWires(IGH_PreviewArgs args)
		{
			if (m_script == null)
				return;

			dynamic comp = m_script;
			// Wires and meshes go to separate script members, one for each of Grasshopper's two
			// preview passes.
			comp.DrawWires(this, args);
		}

		public override void DrawViewportMeshes(IGH_PreviewArgs args)
		{
			if (m_script == null)
				return;

			dynamic comp = m_script;
			comp.DrawMeshes(this, args);
		}
	}
}
