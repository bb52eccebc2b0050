/*
 * A Grasshopper component, listed in the "Cacomixtle" category under "MeshOps", that forwards its
 * menu, solve, removal and viewport preview calls to the inherited script object m_script. Every
 * forwarding method except removal returns early or falls back when m_script is null. The
 * constructor hands the static script and icon data fields, names, description and category to the
 * base class. Solving runs in order BeforeSolve, Solve per iteration, then AfterSolve, each given
 * this component.
 */
using System;
using System.Windows.Forms;

using Rhino;
using Rhino.Geometry;
using RhinoCodePlatform.GH;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed partial class ProjectComponent_c7e91227 : ProjectComponent_Base
    {
        private static readonly string s_scriptData = null;
        private static readonly string s_scriptIconData = null;
        public override bool Obsolete { get; }
        /// <summary>
        /// Grasshopper matches saved definitions to this class by this fixed GUID, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c7e91227-63ee-4315-93d3-938485317918");
        public override GH_Exposure Exposure => GH_Exposure.primary;

        public ProjectComponent_c7e91227() : base
        (
            s_scriptData, s_scriptIconData,
            "Offset Mesh",
            "Offset Mesh",
            "Offset a mesh with optional solidification and direction flip. | Genera un desfase de una malla con opcion de solidificar y voltear la direccion.",
            "Cacomixtle", "MeshOps"
        )
        { }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            if (m_script == null)
                return;

            m_script.AppendAdditionalMenuItems(menu, this);
        }

        /// <summary>
        /// No inputs are registered in this override.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void BeforeSolveInstance()
        {
            if (m_script == null)
                return;

            m_script.BeforeSolve(this);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (m_script == null)
                return;

            // DA gives the script access to this iteration's input and output data.
            m_script.Solve(this, DA);
        }

        protected override void AfterSolveInstance()
        {
            if (m_script == null)
                return;

            m_script.AfterSolve(this);
        }

        public override void RemovedFromDocument(GH_Document document)
        {
            // Disposal runs before the base removal and is called without checking m_script for
            // null.
            ProjectComponentPlugin.DisposeScript(this, m_script);

            base.RemovedFromDocument(document);
        }

        /// <summary>
        /// With no script, an empty box keeps this component out of preview clipping bounds.
        /// </summary>
        public override BoundingBox ClippingBox => (m_script == null ? BoundingBox.Empty : m_script.GetClipBox(this));

        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            if (m_script == null)
                return;

            m_script.DrawWires(this, args);
        }

        public override void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            if (m_script == null)
                return;

            m_script.DrawMeshes(this, args);
        }
    }
}
