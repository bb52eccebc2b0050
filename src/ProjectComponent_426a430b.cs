/*
 * Defines a Grasshopper component, listed as "Boolean Difference (Breps)" under Cacomixtle >
 * Booleans, that contains no geometry logic of its own. Each solve, menu and preview hook checks
 * the inherited m_script field. When it is set, the hook forwards the call to it, passing this
 * component as context. When it is null, the hook returns early, and the clipping box falls back
 * to an empty box. Removal from the document hands the script to ProjectComponentPlugin for
 * disposal.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH {
    public sealed partial class ProjectComponent_426a430b : ProjectComponent_Base {
#pragma warning disable CS1591
        /// <summary>
        /// Both values are null here and go to the base constructor as the script and icon data.
        /// </summary>
        static readonly string s_scriptData = null;
        static readonly string s_scriptIconData = null;
#pragma warning restore CS1591
        /// <summary>
        /// Gets a value indicating whether this component is obsolete.
        /// </summary>
        public override bool Obsolete {
            get {
                return false;
            }
        }
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid {
            // Grasshopper matches saved component instances to their type by this GUID, so
            // existing documents depend on it.
            get;
        } = new Guid("426a430b-a56d-4e67-b262-73f8a212ccfe");
        /// <summary>
        /// Gets the exposure of this component; see <see cref="GH_Exposure"/> for a list of supported values.
        /// </summary>
        public override GH_Exposure Exposure {
            get;
        } = GH_Exposure.primary;
        /// <summary>
        /// Initializes a new instance of the component.
        /// </summary>
        public ProjectComponent_426a430b() : base(s_scriptData, s_scriptIconData, "Boolean Difference (Breps)", "Boolean Difference (Breps)", "Performs a Boolean Difference between two sets of Breps. | Realiza una Diferencia Booleana entre dos conjuntos de Breps.", "Cacomixtle", "Booleans") {
        }

        /// <summary>
        /// The base menu items are added first, so any script items appear after them.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) {
            base.AppendAdditionalComponentMenuItems(menu);
            if (m_script == null) {
                return;
            }
            m_script.AppendAdditionalMenuItems(this, menu);
        }
        /// <summary>
        /// No inputs are declared in this method, and none are declared in RegisterOutputParams
        /// either.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager @as) {
        }
        protected override void RegisterOutputParams(GH_OutputParamManager @as) {
        }
        protected override void BeforeSolveInstance() {
            if (m_script == null) {
                return;
            }
            m_script.BeforeSolve(this);
        }
        /// <summary>
        /// With no script nothing is solved, so no outputs are assigned for this iteration.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA) {
            if (m_script == null) {
                return;
            }
            m_script.Solve(this, DA);
        }
        protected override void AfterSolveInstance() {
            if (m_script == null) {
                return;
            }
            m_script.AfterSolve(this);
        }
        /// <summary>
        /// The script is disposed here, before the base class handles the removal.
        /// </summary>
        public override void RemovedFromDocument(GH_Document document) {
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }
        public override BoundingBox ClippingBox {
            get {
                if (m_script == null) {
                    // An empty box keeps this component out of the preview bounds while there is
                    // no script.
                    return BoundingBox.Empty;
                }
                return m_script.GetClipBox(this);
            }
        }
        public override void DrawViewportWires(IGH_PreviewArgs args) {
            if (m_script == null) {
                return;
            }
            m_script.DrawWires(this, args);
        }
        public override void DrawViewportMeshes(IGH_PreviewArgs args) {
            if (m_script == null) {
                return;
            }
            m_script.DrawMeshes(this, args);
        }
    }
}
