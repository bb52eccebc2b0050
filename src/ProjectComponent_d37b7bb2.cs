/*
 * Defines a Grasshopper component, registered under a fixed GUID and shown at primary exposure,
 * whose names, description and category come from the base constructor call. The solve phases,
 * preview drawing, clipping box and context menu each pass straight to the base's m_script, and
 * skip the call when it is null. Removal from a document disposes the script through the plugin
 * before the base removal runs.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Groups;
using Grasshopper.Kernel.Types;
using Rhino.Collections;
using Rhino.Geometry;



namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH

{
    public sealed partial class ProjectComponent_d37b7bb2

        : ProjectComponent_Base

    {
        private static readonly string s_scriptData = null;
        private static readonly string s_scriptIconData = null;


        public override bool Obsolete => false ;

        /// <summary>
        /// Grasshopper uses this GUID to match saved documents to the component, so changing it
        /// breaks reopening existing definitions.
        /// </summary>
        public override Guid ComponentGuid { get; } =

        new Guid("d37b7bb2-eb73-4555-8bef-7dd91c098e85");

        public override GH_Exposure Exposure { get; } = GH_Exposure.primary ;


        public ProjectComponent_d37b7bb2()
            : base(s_scriptData, s_scriptIconData,
                   "Loft by Type", "Loft by Type",
                   "Build a loft from curves using a selected LoftType",
                   "Cacomixtle", "BrepsOps")
        {
        }


        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            m_script?.AppendAdditionalMenuItems(menu, this);
        }

        protected override void RegisterInputParams(GH_InputParamManager @as)
        {
            ;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager @as)
        {
            ;
        }
        
        /// <summary>
        /// Grasshopper calls this once per solution, then SolveInstance once per data iteration,
        /// then AfterSolveInstance once.
        /// </summary>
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
	    // Disposal happens before the base removal, so the script is released first.
	    ProjectComponentPlugin.DisposeScript(this, m_script);
	    base.RemovedFromDocument(document);
	}

        /// <summary>
        /// With no script the box is Empty, so this component adds nothing to the viewport extent.
        /// </summary>
        public override BoundingBox ClippingBox => m_script?.GetClipBox(this) ?? BoundingBox.Empty;
        public override void DrawViewportWires(IGH_PreviewArgs args) => m_script?.DrawWires(this, args);
        public override void DrawViewportMeshes(IGH_PreviewArgs args) => m_script?.DrawMeshes(this, args);

    } //End class

} //End namespace
