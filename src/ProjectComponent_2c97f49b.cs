/*
 * Grasshopper component that hands its whole life cycle to a script object, m_script, held by the
 * base class. The constructor passes the embedded script text, icon data and display strings up to
 * the base. After that, every solve phase, menu build, preview draw and clipping-box query
 * forwards to the matching method on m_script. Each of these returns early, or returns an empty
 * box, when m_script is null. Removing the component from the document disposes the script through
 * the plugin before the base cleanup runs.
 */
using System;

using Rhino.Geometry;
using Rhino.Display;


using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed partial class ProjectComponent_2c97f49b : ProjectComponent_Base
    {
        private static readonly string s_scriptData = @"";
        /// <summary>
        /// Icon image as base64 text, handed to the base constructor along with the script data.
        /// </summary>
        private static readonly string s_scriptIconData = @"iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAACXBIWXMAAA7EAAAOxAGVKw4bAAAGAElEQVRYhc2Ya2xURRTHf3sv7e5CoZRS7UMTJBIDUijlIVBeQQgqxKgYv/jAxBhj/OD7+waCYDBBMYKQEEVRDIQoiZEIIvLU0IItKDW0tdJsa/oupctS+lj2Mf655+aydHe7H/AmN9O7Z+7Mf+b8z2PuGmD9RCGE2/F3IXUvIIBngLuAJmAHsB4IX4vEmpv7pskK56YCecAYoAPYDSwFLgNzgZ4MBIZhtNm23RmLxS4BSB8CPAVMAI4BnwH5wHLgDWAw0GEfZUYk/jGaJt8KdAOfAq8DPwCz5UARmf3LUOCI7aPvgeHAOrMfeAmYD5yUmiuBPTJ9PXAfcBewCXgFaATWAsoBT+ZGgWIgCMwEnEAF0BshvAToAkLAZmA7cC9wWqblRnEXiMhA1WMfjAIqAUNYPHJaDnwEVMDrQDdgpD7jgFPATcD3an6Zzp8vzpUB7wE1QBCoBbJlcgR4GVgmM7cAFWo3HYSenF27Yi4LeARwAKXA/cCfwFR1/LxqHgL8CNwMnAQK1NQOzEixMT8d+EUlCapSVtQKFEXVoCOCxABDxCU10NwgL/qAH4FzQAEwB7gDqFMT11WZELBW3SoCqmUg9k0tBBYlAuICbgc+Ay6IkFbJwkCyFgLGAs8Aw4Es4LQM5AK8ALxkGIYSAa0iYLJK4F6gH/gG0IAlwCnATQRU29w1gedFQIA/gachfV2uAWmXQF8DDBPBE4nK/iraR2CunbgLwHbgCkCCXSzAQYnSnK708ixEgJOACbQD/wBnpM/p1LwAbFUCTiTyqnhPALmqHrHbR61EarpTQ7HgGjhDTLgVyAfWJQATBVoS4R3ApgSghgSHZMA0cIqYcA9wVII9DcwckNGf873AC6IOfhmg1wTYDSwGbgZ+S0TEYYvYlUAudZtD6AIagQ7gOsAGuL/nEoNU7mAitCbRpqu3R4AXgQ8SEdFFC6AXKLJf+B+Bd4FNKIPuBEYmAcR14GNgVQpEbKAImXKFHOV3EHgW2KGCcIPLuCrQIpSpDcA5FumZOPCvI6mNEcUEsBAlglmpxNa1pECoIqGBuI3kGPACMEfzpyJVqaWI4LJKgE6hRPscA/yjIhFPh1wPqow6pStGY7qnXBsbPGVXjab8KS7csQsGyYBbgD9VsyNpAwnhRmC1vF84QGiDwdeAB4ELqBbnsRLMBkYRnyI7YVAUmCyNfglEtEGg4PO+/i4jgcCNUe90w+VylQL7gRViK7NQQGqASlSSzwS1j2WByLIVwBJgLvAk0GgRYE/wxLQ5qmHHtDkGKYtsZ51ldHIe8GWCteNoH11kMBaNwlntUQS4HejCCnwA0ETsc6EcaAeGApOIpccIRGJfFAKm2OY6ZBY3AbcDJaJ6KEU4H3gIeExkejNGxgVsFaAeIFfrGW30Mvm8yirlJq9BCKoCDEn42SMRqkOIVwAb5J3OJMJtwjIc2INRRfQxUDMA99wDwKeizD4wBvgfX6jCi0yCeFEAAAAASUVORK5CYII=";

        public override bool Obsolete => false;

        /// <summary>
        /// Grasshopper uses this fixed identifier to match saved definitions to this component, so
        /// changing it stops existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2c97f49b-a6dd-4aa0-a163-a63b8e804db4");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        public ProjectComponent_2c97f49b() : base(s_scriptData, s_scriptIconData, "LayOut to Unfold", "LayOut to Unfold", @"Unfold helper: classifies Brep edges (naked/interior), applies dash pattern, and builds scaled/offset tab lines.", "Zalritor", "LayOut")
        {
        }

        /// <summary>
        /// The base menu items are added first, so the script's own items appear after them.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            if (m_script == null)
                return;

            m_script.AppendAdditionalMenuItems(menu, this);
        }

        /// <summary>
        /// Both registration methods are empty, so no parameters are declared here.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager manager) { }
        protected override void RegisterOutputParams(GH_OutputParamManager manager) { }

        /// <summary>
        /// Grasshopper calls BeforeSolveInstance, SolveInstance and AfterSolveInstance in that
        /// order, and each passes this component so the script sees the same instance in every
        /// phase.
        /// </summary>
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
            // The script is disposed before base.RemovedFromDocument, while the component is still
            // attached to the document.
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }

        public override Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                if (m_script == null)
                    return Rhino.Geometry.BoundingBox.Empty;

                // The value from GetClipBox is cast to BoundingBox, and with no script an empty
                // box keeps the preview from widening the view bounds.
                return (Rhino.Geometry.BoundingBox)m_script.GetClipBox(this);
            }
        }

        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            if (m_script == null)
                return;

            // Grasshopper draws wires and meshes in separate passes, and both passes go to the
            // script.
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
