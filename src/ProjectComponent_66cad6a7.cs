/*
 * Defines a Grasshopper component whose solving, preview drawing and context menu are all handed
 * to the m_script object inherited from ProjectComponent_Base. Each override forwards its call
 * with a null-conditional, so when m_script is null the solve and draw steps do nothing. The
 * clipping box then falls back to an empty box. When the component leaves a document, the script
 * is disposed before the base removal runs.
 */
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    /// <summary>
    /// Class: ProjectComponent_66cad6a7
    /// </summary>
    public sealed partial class ProjectComponent_66cad6a7 : ProjectComponent_Base
    {
        #region members
        private static readonly string s_scriptData = null;
        private static readonly string s_scriptIconData = null;
        public override bool Obsolete { get; }

        /// <summary>
        /// Grasshopper uses this fixed GUID to match saved component instances back to this class,
        /// so changing it would leave existing definitions unable to find the component.
        /// </summary>
        public override System.Guid ComponentGuid => new System.Guid("66cad6a7-a1e0-4bec-be75-899ef537fe81");

        public override Grasshopper.Kernel.GH_Exposure Exposure => Grasshopper.Kernel.GH_Exposure.primary;
        #endregion

        /// <summary>
        /// The name, description and category strings are what Grasshopper shows on the toolbar and
        /// in tooltips.
        /// </summary>
        public ProjectComponent_66cad6a7() : base(
            script_data: s_scriptData,
            script_data_icon: s_scriptIconData,
            component_name: "Rotate Flange",
            component_nickname: "Rotate Flange",
            component_description: "En Rotates flange curves around a reference plane aligned to a Brep surface normal adjusting inclination angles to improve demolding and creates a lofted surface | Es Rota costillas alrededor de un plano de referencia alineado con la normal de un Brep ajusta los angulos de inclinacion para mejorar el desmoldeo y genera una superficie loft",
            category: "Zalritor",
            subcategory: "FlangeOps")
        { }

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            m_script?.AppendAdditionalMenuItems(menu, this);
        }

        /// <summary>
        /// No parameters are registered in either of these overrides.
        /// </summary>
        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager @as) { }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager @as) { }

        protected override void BeforeSolveInstance()
        {
            m_script?.BeforeSolve(this);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            m_script?.Solve(this, DA);
        }

        protected override void AfterSolveInstance()
        {
            m_script?.AfterSolve(this);
        }

        public override void RemovedFromDocument(Grasshopper.Kernel.GH_Document document)
        {
            // The script is disposed while the component is still attached, and only then does the
            // base removal run.
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }

        /// <summary>
        /// Uses BoundingBox.Empty when m_script is null or returns no box, so an empty box gives
        /// the viewport nothing to include.
        /// </summary>
        public override Rhino.Geometry.BoundingBox ClippingBox => m_script?.GetClipBox(this) ?? Rhino.Geometry.BoundingBox.Empty;

        public override void DrawViewportWires(Grasshopper.Kernel.IGH_PreviewArgs args)
        {
            m_script?.DrawWires(this, args);
        }

        public override void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
        {
            m_script?.DrawMeshes(this, args);
        }
    }
}
