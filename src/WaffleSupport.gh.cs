/*
 * Defines a Grasshopper component that hands each stage of its lifecycle (menu building, solving,
 * preview drawing and document removal) to the script object in m_script, and inherits the rest
 * from ProjectComponent_Base. Every hand-off checks m_script for null first, so without a script
 * the component solves and draws nothing and reports an empty clipping box. Grasshopper calls
 * BeforeSolve once, then Solve on each SolveInstance pass, then AfterSolve.
 */
using System;
using System.Windows.Forms;

using Grasshopper.Kernel;

using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed class ProjectComponent_5d73b53e : ProjectComponent_Base
    {
        public override bool Obsolete => false;
        /// <summary>
        /// Grasshopper uses this fixed GUID to find the component type in saved documents, so
        /// changing it stops existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid { get; } = new Guid("5d73b53e-8278-480c-aee3-1473b55b22d1");
        public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

        static readonly string s_scriptData = default;            
        static readonly string s_scriptIconData = default;        
        public ProjectComponent_5d73b53e()
            : base(s_scriptData, s_scriptIconData, "Waffle Support", "Waffle Support", "Build waffle supports from a set of curves", "Cacomixtle", "Panels/Plates")
        {
        }
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            // The base entries are added first, so the script's entries appear below them.
            base.AppendAdditionalComponentMenuItems(menu);
            m_script?.AppendAdditionalMenuItems(this, menu);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }
        protected override void BeforeSolveInstance()
        {
            m_script?.BeforeSolve(this);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            m_script?.Solve(this, DA);
        }
        protected override void AfterSolveInstance()
        {
            m_script?.AfterSolve(this);
        }

        public override void RemovedFromDocument(GH_Document document)
        {
            // ProjectComponentPlugin disposes of the script before the base class finishes
            // removal.
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }
        public override BoundingBox ClippingBox
        {
            get
            {
                // With no script there is nothing to bound, so an empty box adds nothing to the
                // preview extents.
                if (m_script == null)
                    return BoundingBox.Empty;
                return m_script.GetClipBox(this);
            }
        }
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            m_script?.DrawWires(this, args);
        }
        public override void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            m_script?.DrawMeshes(this, args);
        }
    }
}
