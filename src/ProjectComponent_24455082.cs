/*
 * Wraps a script object as a Grasshopper component named "Unroll Geometry", listed in the Zalritor
 * category under LayOut. The class holds no behaviour of its own: each Grasshopper hook forwards
 * to the inherited m_script through dynamic calls, so the methods invoked are looked up by name on
 * the script object at run time and nothing checks them when compiling. Every forwarding hook
 * except RemovedFromDocument returns early or yields an empty value when m_script is null, so the
 * component stays inert until a script exists. Grasshopper drives the solve hooks in order Before,
 * Solve, After, and calls the preview hooks separately on viewport redraws.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed partial class ProjectComponent_24455082 : ProjectComponent_Base
    {
        /// <summary>Script data</summary>
        private static readonly string s_scriptData = "eF7tmFFv0zAUx3mAl0zABJ6QCO88sErANoGYhNpATAK20o4HHtzGa6yldmQ77froBwfipGA3dh1rDZr6EjvGv3O7/t9rDJeVwzWB2nRmqMNZcsKhVlYTB0/eSVC4DBRkwJyg1ADuijILBcPRO3Ao5LmNjOckUCrYK95jXNDbsTV7cT0fTki3NUJUr20qgBu87wYXOiVZCZbu7/W20adzixnIlWXFrYVJEoZYUN8ItlkUS9B4E60dYrABzFsipmM8Dr2HYk7UFqaYx7VoPASDF82EQzRC8TxBgdKCaqSP4xtKw4fHCQBnVLIaBY/rLgPumzYLbH0ju9J++3gL7K5g+CGhjyXSPiKcICsyKLv0eUI7PFd1zpFjuaIoWM7fWtyUgT1+JFabwDuWqMZ/Fl1eso7RSqQisgX/shmN7+GJwMGeuoZQV0ZAy/ke2dww+ube3vIo5ZjQ7npgEL9Cmkp45L7Q21oLHowG4/Eg79RScwiQrLUg0WtYYH7cgHxLrG4ZrAomZlgwGAlOHdVNAbgwo8Ak+BtYYF6fmHy2QMFd0XwHGrHAzEmK6w1YYF43mXwxQMGqaK4FG7HAHEmK6w5Y4BM0U+hjOOMVQJcBe4IXAF0CTATXA7oAmAieBnQGMBE8HeiZwERwK6BzgInglkDvFgf4HeXWqE4sFyGBCSlEwHLnbNCWBC03/zzGxBXM/YO9KoTNhRF0unefqsNQl/vRRYYJYm1TtbpUz+ukFQolB+tCEj20Oes4BcHxlRi/20u5oz2vJGiq1ddyeKzdFmXwK2eN2f5ccjCbq5L/yq4U2+uyUYFjfQoz0w8gEclnuCTUNwUnImNeqHnvCID/xQn8L0yQf2GC/BsT5N+YIP/BBPmP4xD/ZBziXxiH+OfHIf4HcYj/QRzifxiH+B/FIf7Hcch5FdX9xYT9EB5m/IdJdx/GH0XYn0HYn2HYd234l+H2RWH3FH17isDWV+10gLQqXc0PMGEEc+OcLwi4CjUPy7NE5GhQ/2Jsj4adXmE6Og1VYJog1jZVq0v1vE5aoRByuDwEWkPbo44zERxPifG7vZQ72vNaiq5afS2Hk+0+JINfOWWQ84vksHMFXHZVksP2NVjZVYEQ8r88hO3VsNOLTkfHoUqME8TapWp1qZ7XSSsUQg6Xh0BraHvUcSaC4ykxfreXckd7XkvRVauv5XCy3Ydk8CunDHJ+kRx2roDLrkpy2L4GK7sqEEL+l4ewvRp2etFE5ChUiXGCWLtUrS7V8zppXfF/bwcVqoKuw7Eg/TsS9H8Y/f+ehv5/j0P/b+PQ/wM59P8gDv0/kEP/D+PQ/6Mw9P8oDv0/jkP/j+K4pLyK6v4Sw34ID0P/w+S7D0Puj7CDA2z/ENv3For8Hs1/NkfnX5vD85ct4HmGbjcGWKXC5TwDE0Yw1845B4HLUPO4PJNEDgLzL8b2aNjppaaj01AJpgliXVO1ulTP66QVCiGHy0WgNbQ96jgTwfGUGL/bS7mjPa+l6KrV13I42e5DMviVUwa5vkgOO1fAZVclOWxfg5VdFQgh/8tD2F4NO71oInIUqsQ4QaxdqlaX6nmdtK74v7eDClVB1+FYkP4dCfo/jP5/T0P/v8eh/7dx6P+BHPp/EIf+H8ih/4dx6P9RGPp/FIf+H8eh/0dxXFJeRXV/iWE/hIeh/2Hy3Ycx90fYwQG2f4jt+zNF3s/m6Qxrf3iGsgVcD9HtxgCrVLiWb2DCCObaOecgcBlqHpdnkshBYP7F2B4NO73UdHQaKsE0QaxrqlaX6nmdtEIh5HC5CLSGtkcdZyI4nhLjd3spd7TntRRdtfpaDifbfUgGv3LKINcXyWHnCrjsqiSH7Wuwsqvs3ijRGQ7iAQAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAPAc+QM5dUGX";

        /// <summary>Script iconfile</summary>
        private static readonly string s_scriptIconData = "eF7tmXlYTQ8TgHXT1a6U2kVRSaUs0SaKbElCpeXqklJKu6II0UaiUIQikj1kl0qWJJI1IWQJ/cSXolSk8/396T7Pd//pfL7P9/d9zt9nmPmdZ+bMnHNm5j7TNKfXx9eIZm7Uj9a4oI5z8Jw1Bz8ofhCev3/Ay8MRlBNDCEgJglOsEPwsRbCnDMEOMgRb+hBs7UWwqxfBzl4Eu3oR7OpFsKsXwa5eBLt6Eezq/QMEK4oSEoW/RcJPi4QFRQnDWcIkkRARCSeIcCJ8kDB8iT6Gvozh/0WYrvPmzYMWL16Mp6enp6dv3rw5JSUlOTk5KSlp6dKlCQkJCfHx8XFxcbGxsTExMVFRUSEhIcHBwYGBgQEBAf7+/n5+fj4+Pt7e3l5eXh4eHu7u7m5ubq6urpmmubi4ZA0dOnTQoEGKior9+/ePiorq16+fkZFRnz599PX1dXR0tLS0NDU11dXVVVVVlZWVFRUVFRQU5OXlZWVlZWRkpKWl2Ww2hUKhUqmUiooKGRkZaWlpCoVCIpFIItgTEhI8PT0rKirS09OrqqrevXv3+vXrV69evXz58vnz58+fPz979uzp06dPnjwpKSl5/PhxcXFxUVFRYWHho0eP8vLy8vPzDx8+fODAgf3797NYLAaDsW/fvj179uzevXvXrl07d+7csWMHi8Vis9nsT58+EQgEEFggRUNDA8IBwgQiiP7+/vTp0wcOHDhgwICCggICgQDhAeEDEQIRQRFBEMEQgaCgoHz58sWLF3/58uXLly9fvnz+/PnTp0/Pnz9/+vTp48ePHz9+/OjRo0ePHj18+PDBgwf3798vLS0tKSm5d+9ecXHxnTt3bt++ffv27Vu3bt28eTM1NZXD4Tx79uzp06dPnjx5/Pjxo0ePHj58eP/+fXZ29qtXr16+fPns2bMXL148f/786dOnT548efz48aNHjx4+fPjgwYP79++/e/eurKystLS0pKTk7t27t2/fvn379s2bN1NSUl6/ft3U1PTq1auXL18+f/78+fPnT58+fV5AfYF0ghiCMTExY8aMGT161KhRo0aOHDly5MgRI0YMHz5cX18fbDUNDQ0IBwgTiCD27dvXwMAAwgHCBGKvXr3w8PD79++PGzdu/Pjxenp6ECYQIRDz8/Pz8vIgHCBMIELYrVu3rl279unTp9euXWMw/n8W4CcQfhAhEEEQIRAh/APEfv36+fHHH8ePHz98+PDBgwfr6urChw8fNmzY0KFDdXR0YB1AWEAEUQSxV69eEAYQBhBBEEEQQfwHiAoKCtChQ4cOHTp0qKqqKisry8rKysvLw7iAuIAIgghiy5YtOTg4OA8HQisAHwAfAB8AH8D/CAAxhevmLi4uLq4oihDFyNUA4H8AAMDFxcXFxcXFxcXFxcXFxcXFxdW8AH4A4d8AC+ECYQLhAxECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIRAhECEQIR/hdhCIfDIRAIJpNJJBKJRCKRSCQSiUQikUgkEolEIpFIJBKJRCLZEWKxGCAImpGRkZGRkZGRkZGRkZGRkZGRkZGRkZGRkZGRkZGRkZGRkZGRkYRhaGgoKSkpJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlJSUlGTNgwIA+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT58+ffr06dOnT5/nISwWCxgMBgQCAQKBQCAQCCFsaGgoXbr09evXL1++fPny5cuXL1+/fv369evXr1+/fv369evXr1+/fv369evXr1+/fv369evXrz/B2NhYRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRUVFRf1PGDRoELSbsLe3h81mEyCQQDhAxD4DDAwM4B0gPCBCOH369PT09Ozs7MzMzKysrIULFy5evHjJkiVLly5dtmzZihUrVq5cuWrVqlWrVq1evXrNmjWrV69es2bN2rVr161bt379+g0bNmzcuHHTpk2bN2/esmXL1q1bt23btn379h07duzcuXPXrl27d+/es2fP3r179+3bt58ACAaDQWCBUAABBEEEQwQhCEKEQIRARFDMgCTiI4IggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIILYT3GTQ4cOQbtJIEAgQSAiKGIIRgRFDMWMoIghmBEU81oyIiHBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRDBEMEQwRC/OX/39UYIplgiDgQCOREcMMSkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkcEESkdHR0NBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQEEUQRUVFQTZBEEEQ4+PjERERERERERERERERERERERERERERERERERERERERERERERERERERERERER/d3/l9A2cSKBAAEAgAiACIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIggiCCIIIsjMzMzR0dHR0dHR0dHR0dHR0dHR0dHR0dHR0dHR0dHR0dH/M/71buiP4BeWGAAB";

        /// <summary>
        /// Getter-only with no initializer, so this always returns false and the component is never
        /// flagged obsolete.
        /// </summary>
        public override bool Obsolete { get; }

        /// <summary>
        /// Grasshopper stores this identifier in saved definitions to find the component type
        /// again, so changing it stops existing files from matching this component.
        /// </summary>
        public override Guid ComponentGuid { get; } = new Guid("24455082-df66-4423-b5bc-34d69e09714c");

        /// <summary>
        /// Primary exposure places the component in the first section of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure { get; } = GH_Exposure.primary;

        /// <summary>
        /// Hands the two static data strings and the display texts to the base constructor.
        /// </summary>
        public ProjectComponent_24455082()
            : base(s_scriptData, s_scriptIconData, "Unroll Geometry", "Unroll Geometry", "Unroll Breps and developable Surfaces", "Zalritor", "LayOut")
        {
        }

        /// <summary>
        /// Adds the script's own context-menu entries to the component's right-click menu.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            // Runs first so the base class items appear before any items the script appends.
            base.AppendAdditionalComponentMenuItems(menu);
            // Without a script there is nothing to add, so the menu keeps only the base items.
            if (m_script == null) return;
            ((dynamic)m_script).AppendAdditionalMenuItems(this, menu);
        }

        /// <summary>
        /// Registers nothing, so this class itself declares no input parameters.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
        }

        /// <summary>
        /// Likewise declares no output parameters here.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
        }

        /// <summary>
        /// Grasshopper calls this once per solution, before SolveInstance runs, so the script can
        /// prepare shared state for the coming iterations.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            // The null guard keeps a solution from running script code before a script has been
            // assigned.
            if (m_script == null) return;
            ((dynamic)m_script).BeforeSolve(this);
        }

        /// <summary>
        /// May be called several times in one solution, once per data iteration, with DA giving
        /// access to that iteration's inputs and outputs.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // DA is passed through unchanged, so all reading and writing of parameter data happens
            // inside the script's Solve.
            if (m_script == null) return;
            ((dynamic)m_script).Solve(this, DA);
        }

        /// <summary>
        /// Called once after every iteration of the solution has finished, closing the
        /// Before/Solve/After sequence.
        /// </summary>
        protected override void AfterSolveInstance()
        {
            if (m_script == null) return;
            ((dynamic)m_script).AfterSolve(this);
        }

        /// <summary>
        /// Grasshopper calls this when the component is deleted from its document.
        /// </summary>
        public override void RemovedFromDocument(GH_Document document)
        {
            // Unlike the other hooks, this runs without a null check, passing m_script as it
            // stands to DisposeScript.
            ProjectComponentPlugin.DisposeScript(this, (dynamic)m_script);
            // The base cleanup runs only after the script has been handed off for disposal.
            base.RemovedFromDocument(document);
        }

        /// <summary>
        /// Grasshopper uses this box when setting viewport clipping, so preview geometry outside it
        /// may be cut off.
        /// </summary>
        public override BoundingBox ClippingBox
        {
            get
            {
                // An empty box adds nothing to the clipping extents when no script exists.
                if (m_script == null) return BoundingBox.Empty;
                // The dynamic result is converted to BoundingBox at run time, so the script must
                // return a value of that type.
                return ((dynamic)m_script).GetClipBox(this);
            }
        }

        /// <summary>
        /// Called on viewport redraws to draw the wireframe part of the component's preview.
        /// </summary>
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            // With no script, no wires are drawn.
            if (m_script == null) return;
            ((dynamic)m_script).DrawWires(this, args);
        }

        /// <summary>
        /// Called on viewport redraws for the shaded part of the preview, separately from the wire
        /// pass.
        /// </summary>
        public override void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            // With no script, no meshes are drawn.
            if (m_script == null) return;
            ((dynamic)m_script).DrawMeshes(this, args);
        }
    }
}
