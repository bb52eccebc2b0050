/*
 * Defines a Grasshopper component named "Bake Geometry to Layer" whose behaviour lives in a script
 * rather than in this class. The script's C# source and its icon are held as static strings and
 * handed to the base constructor together with the display name, description, category and
 * subcategory. Each override for the context menu, the solve lifecycle, the clipping box and the
 * viewport drawing forwards to m_script, and does nothing when m_script is null. Removing the
 * component from a document disposes the script. The warning suppression applies to the whole file
 * and is restored after the namespace.
 */
#pragma warning disable 1591, 0169, 1573, 1574, 8073

using System;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    /// <inheritdoc />
    public sealed partial class ProjectComponent_98a080b9 : ProjectComponent_Base
    {
        /// <summary>
        /// Because this is a verbatim literal, doubled quotes stand for single quotes. The text
        /// declares a Script_Instance class with fields geometry, target_layer and bake plus the
        /// output baked_ids, matching the RunScript parameters. The helper and RunScript bodies are
        /// placeholders. Its own doc comments say that no re-bake happens while the document still
        /// holds objects with the returned GUIDs.
        /// </summary>
        private static readonly string s_scriptData = @"
using System;
using System.Collections;

using Rhino.Geometry;




using Grasshopper.Kernel;
using Rhino.Geometry;

public class Script_Instance : Grasshopper.Kernel.GH_ScriptInstance
{
  #region Utility functions
  /// <summary>Print a String to the [Out] Parameter of the Script component.</summary>
  /// <param name = ""text"">String to print.</param>
  private void Print(string text) { /* Implementation hidden. */ }
  /// <summary>Print a formatted String to the [Out] Parameter of the Script component.</summary>
  /// <param name = ""format"">String format.</param>
  /// <param name = ""args"">Formatting parameters.</param>
  private void Print(string format, params object[] args) { /* Implementation hidden. */ }
  /// <summary>Print useful information about an object instance to the [Out] Parameter of the Script component. </summary>
  /// <param name = ""obj"">Object instance to parse.</param>
  private void Reflect(object obj) { /* Implementation hidden. */ }
  /// <summary>Print the signatures of all the overloads of a specific method to the [Out] Parameter of the Script component. </summary>
  /// <param name = ""obj"">Object instance to parse.</param>
  private void Reflect(object obj, string method_name) { /* Implementation hidden. */ }
  #endregion

  #region Members
  /// <summary>Gets the current Rhino document.</summary>
  private readonly Rhino.RhinoDoc RhinoDocument;
  /// <summary>Gets the Grasshopper document that owns this script.</summary>
  private readonly GH_Document GrasshopperDocument;
  /// <summary>Gets the Grasshopper script component that owns this script.</summary>
  private readonly IGH_Component Component;
  /// <summary>
  /// Gets the current iteration count. The first call to RunScript() is associated with Iteration==0.
  /// Any subsequent call within the same solution will increment the Iteration count.
  /// </summary>
  private readonly int Iteration;

#pragma warning disable 169, 649
  /// <summary>Geometry to bake. · Geometría a [hornear].·</summary>
  private object geometry;
  /// <summary>Target layer path (e.g. 'Cacomixtle::Demo'). · Ruta de capa destino (p. ej. 'Cacomixtle::Demo').·</summary>
  private string target_layer;
  /// <summary>Bake? · ¿[Hornear]?·</summary>
  private bool bake;
  /// <summary>Baked GUIDs. If the document still has the geometry with these GUIDs, the component will not re-bake, letting you edit the geometry in Rhino directly. · GUIDs [hornedos]. Si el documento aún tiene la geometría con estos GUIDs, el componente no re-hornea, permitiéndote editar la geometría directamente en Rhino.·</summary>
  private object baked_ids;
#pragma warning restore 169, 649
  #endregion

  /// <summary>
  /// This procedure contains the user code. Input parameters are provided as regular arguments,
  /// Output parameters as ref arguments. You don't have to assign output parameters,
  /// they will have a default value.
  /// </summary>
  private void RunScript(object geometry, string target_layer, bool bake, ref object baked_ids)
  { /* Implementation hidden. */ }
}
";

        /// <summary>
        /// The icon string is passed unchanged as the second base constructor argument. Because the
        /// literal is verbatim, its line breaks and indentation are part of the value, and whatever
        /// reads it receives them too.
        /// </summary>
        private static readonly string s_scriptIconData = @"iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJ
        bWFnZVJlYWR5ccllPAAABGNJREFUeNrMl0tTG0cQx/8z+5K0q33oYWyMmwRMLuZECkrF3BJfImWC
        k/CVUMSnkGOAuFw4ELAh4RFetnf10r5mutMz2iSFQZCqgFNVXfthtLO/7unu6VFERMhLKfkBVQ3q
        b+cb9Mr6YWntqETb747pn5Wfpt+UP13hCjtkuMaQMyXKVF/amzRW7dCHQw/Vdf+2zMcfzcF47we4
        03+hu7ALW8v3oHIZ6oNP2Ly/unGmllZa5+jco/P4Kh7por61OffQ3/tKi2cRO7Qco8xqxFYb7Hkl
        9n8cb7evOg+T9iFvvFJWEqfLGmspiXvLCaUQyJw4dUqpYQsVg+TnTJCWgk3AG9x81mV84SlYl8I/
        pmAl4XCEjK3q2E8XtP3mLr3cf0DWJIvacUQA38vSkEn8zFECVf99ur+8SFYsRvikTABIAJABKMeu
        +ERpMdaGK0CA0fV3WQcKZ73/JwQBgVmWwO37iBb+AIKAp5uAHQFKuYRgY42ElMLdP8gyQCYgdbON
        4eET2JUKkuWLLIPY2ge0rvv/APKahcpaC95qHDCzWCYAakUEJmUAyMk83rAEz/djAOMvTXhffgVL
        5cLiOZelUJxTMF6vfzP6Alt0MRgghYFvn5JDIIiX51BYXIQ2ACIAu4KQLS1Bd1zIlouYvyMwq3wL
        dklcs0Rc8GPIGcNGsjDPNzbw9vVruHt7IYBp+Nalk5jAM5D6gwHcRgPpgweQjoNps+C41Rxwse0G
        Vj99ijsbG6y7vY0TiwsQIAhIARRkOIMgCqaRL0FQ4XRauLi6CqVURAIApAARkeAYVMHPZMkgKs5R
        EGyR0mK0NKNgohTslMVpWMr057TRDVCDKDLD8aO+cTaQ9/ybvJa/mFgaqQ7ErJQSDItO50oO3xkd
        x8G4C62nfqSZP+P/IUqYIMZMKAxPEEgBEf4MCXEYY6Y9OTIygjge0XT2FECEOZROGhj/ZSbyGZ6y
        wJkvecuXcz1f10KkXju5LHo7u5AKFOU7gqoZwroY2UBxTTIKBeWZd40NH2dcF6G/jm8/r8+02+2V
        QWRA9RqNWFU1n5n9q2ArhpQSewcH8Rj2FUCEvyaiEVI3fyX5+Qi2IuiJAHaWYOVyz//7J7Barb4V
        FORxrigEEkQknueuAXgO96QF9qwB9nyRVEJgOt7HYM3yhP+iQlikCqCxfLyaIJEG8Bam/xHYstGO
        IiSbfwKCwrc9Z4fClx81AL6Dj2QBDAB3P3xrQicEhQAAAABJRU5ErkJggg==";

        /// <inheritdoc />
        public override bool Obsolete => false;

        /// <inheritdoc />
        public override Guid ComponentGuid => new Guid("98a080b9-caa9-4762-8a7d-99a59db59cf5");

        /// <inheritdoc />
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Initializes a new instance of the ProjectComponent_98a080b9 class.
        /// </summary>
        public ProjectComponent_98a080b9()
          : base(s_scriptData, s_scriptIconData, "Bake Geometry to Layer", "Bake Geometry to Layer", "Bakes geometry into the Rhino document under a target layer. · Hornea geometria en el documento de Rhino bajo una capa destino.", "Cacomixtle", "Utils")
        { }
        /// <inheritdoc />
        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The standard items are added first, so any script items appear after them.
            base.AppendAdditionalComponentMenuItems(menu);
            // With no script, the menu keeps only the base items.
            if (m_script is null)
            {
                return;
            }
            // The script gets this component and the same menu, so it can add its own entries.
            m_script.AppendAdditionalMenuItems(this, menu);
        }
        /// <inheritdoc />
        protected override void RegisterInputParams(GH_InputParamManager pManager) { }
        /// <inheritdoc />
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) { }
        /// <inheritdoc />
        protected override void BeforeSolveInstance()
        {
            // Grasshopper calls BeforeSolveInstance once before the SolveInstance iterations of a
            // solution, so the script can prepare per-solution state here.
            if (m_script is null)
            {
                return;
            }
            m_script.BeforeSolve(this);
        }
        /// <inheritdoc />
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The same null guard as the other overrides: a component without a script solves to
            // nothing and reports no error here.
            if (m_script is null)
            {
                return;
            }
            // DA gives the script access to this iteration's inputs and outputs. The Register
            // methods above add no parameters, so the parameters the script reads are not declared
            // by these overrides.
            m_script.Solve(this, DA);
        }
        /// <inheritdoc />
        protected override void AfterSolveInstance()
        {
            if (m_script is null)
            {
                return;
            }
            // This runs once after all SolveInstance iterations, pairing with BeforeSolve.
            m_script.AfterSolve(this);
        }
        /// <inheritdoc />
        public override void RemovedFromDocument(GH_Document document)
        {
            // Disposal comes before the base removal and has no null check, so m_script is passed
            // as it stands even when null.
            ProjectComponentPlugin.DisposeScript(this, m_script);
            base.RemovedFromDocument(document);
        }
        /// <inheritdoc />
        public override BoundingBox ClippingBox
        {
            get
            {
                if (m_script is null)
                {
                    // An empty box adds nothing to the preview bounds when there is no script.
                    return BoundingBox.Empty;
                }
                // The script computes the box from this component, and its result is converted to
                // BoundingBox by an explicit cast.
                return (BoundingBox)m_script.GetClipBox(this);
            }
        }
        /// <inheritdoc />
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            if (m_script is null)
            {
                return;
            }
            // Wires and meshes are drawn in separate preview passes, so the script receives each
            // pass on its own call.
            m_script.DrawWires(this, args);
        }
        /// <inheritdoc />
        public override void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            if (m_script is null)
            {
                return;
            }
            // This is the mesh pass, with the same guard and forwarding as the wire pass.
            m_script.DrawMeshes(this, args);
        }
    }
}
#pragma warning restore 1591, 0169, 1573, 1574, 8073
