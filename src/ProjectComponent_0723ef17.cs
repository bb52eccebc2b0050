using System;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using Rhino;
using Rhino.Geometry;

using Rhino.Geometry.Collections;
using Rhino.Runtime.CodePlatform.Rhino3D;


namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    /// <summary>
    /// Implements a Grasshopper Component.
    /// </summary>
    public sealed partial class ProjectComponent_0723ef17 : ProjectComponent_Base
    {
        #region Script

        /// <summary>
        /// Never assigned in this part of the class; the constructor passes it to the base, which
        /// builds the script from it.
        /// </summary>
        private static readonly string s_scriptData;
        private static readonly string s_scriptIconData;

        #endregion Script

        #region GH_Component

        /// <summary>
        /// The Obsolete attribute, if set to True, marks a component as obsolete. 
        /// Obsolete components will be flagged with a yellow warning triangle.
        /// Users will be discouraged from using them in new definitions.
        /// </summary>
        public override bool Obsolete => false;

        /// <summary>
        /// (Re)implements Guid property from GH_Component.
        /// </summary>
        /// <remarks>Do not modify method body content</remarks>
        public override Guid ComponentGuid { get; } = new Guid("0723ef17-b2e8-4dd7-a9ab-4ca700c1e43f");

        /// <summary>
        /// (Re)implements Exposure property from GH_Component.
        /// Determines in which section of the panel the component is shown.
        /// </summary>
        /// <remarks>Do not modify method body content</remarks>
        public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

        /// <summary>
		/// Component constructor.
		/// </summary>
		public ProjectComponent_0723ef17()
          : base(s_scriptData,
              s_scriptIconData,
              "Scale Desired",
              @"Scale Desired",
              @"En Scale geometry so its oriented bounding box matches target X Y Z sizes on a given plane | Es Escala una geometria para que su bounding box orientado alcance dimensiones objetivo X Y Z sobre un plano dado",
              @"Cacomixtle",
              @"Utils")
        { }

        // Replaces GH_Component.AppendAdditionalComponentMenuItems().
        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Base items are added first so the script's items follow the standard component
            // entries.
            base.AppendAdditionalComponentMenuItems(menu);
            // Null-conditional because the script may be absent; the menu then keeps only the base
            // items.
            m_script?.AppendAdditionalMenuItems(this, menu);
        }

        /// <summary>
        /// Left empty because the base builds the inputs from the script data.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) { }

        /// <summary>
        /// Left empty because the base builds the outputs from the script data.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) { }
         
        /// <summary>
        /// First part of the component's process methods.
        /// </summary>
        protected override void BeforeSolveInstance() => m_script?.BeforeSolve(this);

        /// <summary>
        /// Called whenever the solution updates; hands the data access to the script.
        /// </summary>
        /// <param name="DA">The datatunnel providing access to the data.</param>
        protected override void SolveInstance(IGH_DataAccess DA) => m_script?.Solve(this, DA);

        /// <summary>
        /// Last part of the component's process methods.
        /// </summary>
        protected override void AfterSolveInstance() => m_script?.AfterSolve(this);

        /// <inheritdoc/>
        public override void RemovedFromDocument(GH_Document document)
        {
            // Disposes the script before the base removal runs, while the component is still tied
            // to the document. Every other hook checks m_script for null, so it must cope with a
            // script that was never created.
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }

        /// <summary>
        /// This method allows the script to force a custom clipping box for previews.
        /// </summary>
        public override BoundingBox ClippingBox => m_script == null ? BoundingBox.Empty : (BoundingBox)m_script.GetClipBox(this);


        /// <summary>
        /// This method allows the script to preview geometry in the Rhino viewport.
        /// </summary>
        public override void DrawViewportWires(IGH_PreviewArgs args) => m_script?.DrawWires(this, args);

        /// <summary>
        /// This method allows the script to preview meshes in the Rhino viewport.
        /// </summary>
        public override void DrawViewportMeshes(IGH_PreviewArgs args) => m_script?.DrawMeshes(this, args);

        #endregion GH_Component
    }
}
