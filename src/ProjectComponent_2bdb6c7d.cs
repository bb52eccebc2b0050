/*
 * A Grasshopper component that forwards its menu, solve, preview and clipping behaviour to the
 * object held in m_script, calling its methods through dynamic dispatch so they are bound at run
 * time. Every override except RemovedFromDocument first checks m_script for null and then does
 * nothing, or returns an empty box, so without a script the component stays inert. BeforeSolve,
 * Solve and AfterSolve are reached in the order Grasshopper calls the three solve overrides.
 */
using System;
using System.Windows.Forms;

using Rhino.Geometry;

using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
	public sealed partial class ProjectComponent_2bdb6c7d : ProjectComponent_Base
	{
		public override bool Obsolete { get; }

		public override Guid ComponentGuid { get; } = new Guid("2bdb6c7d-eb2a-42de-8d82-1d6381816ac4");

		public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

		public ProjectComponent_2bdb6c7d()
			: base(s_scriptData, s_scriptIconData,
				"Colour Classify by Curvature",
				"Colour Classify by Curvature",
				"Only works with the output of 'Classification by curvature'. Renders each class using its color. | Solo funciona con la salida de 'Classification by curvature'. Dibuja cada clase usando su color.",
				"Cacomixtle",
				"Analysis")
		{
		}

		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			// Base items are added first, so any entries from the script appear after them.
			base.AppendAdditionalComponentMenuItems(menu);
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).AppendAdditionalMenuItems(this, menu);
		}

		/// <summary>
		/// Both parameter registrations are empty, so this class declares no inputs or outputs
		/// itself.
		/// </summary>
		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
		}

		protected override void BeforeSolveInstance()
		{
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).BeforeSolve(this);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).Solve(this, DA);
		}

		protected override void AfterSolveInstance()
		{
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).AfterSolve(this);
		}

		public override void RemovedFromDocument(GH_Document document)
		{
			// m_script is passed even when null, and disposal happens before the base removal
			// runs.
			ProjectComponentPlugin.DisposeScript(this, (dynamic)m_script);
			base.RemovedFromDocument(document);
		}

		public override BoundingBox ClippingBox
		{
			get
			{
				if (m_script == null)
				{
					return BoundingBox.Empty;
				}
				// The dynamic result is converted to BoundingBox on return, so a script returning
				// another type fails at run time.
				return ((dynamic)m_script).GetClipBox(this);
			}
		}

		public override void DrawViewportWires(IGH_PreviewArgs args)
		{
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).DrawWires(this, args);
		}

		public override void DrawViewportMeshes(IGH_PreviewArgs args)
		{
			if (m_script == null)
			{
				return;
			}
			((dynamic)m_script).DrawMeshes(this, args);
		}
	}
}
