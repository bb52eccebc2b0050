using System;
using System.IO;
using System.Drawing;
using Grasshopper.Kernel;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin.GH
{
    public sealed class AssemblyInfo : GH_AssemblyInfo
    {
        /// <summary>
        /// Gets the unique ID for this library.
        /// </summary>
        public override Guid Id
        {
            get;
        } = new Guid("a543a6fc-d6a4-4df3-87b1-3745a2b178d2");

        /// <summary>
        /// Gets the license of this library
        /// </summary>
        public override GH_LibraryLicense AssemblyLicense
        {
            get;
        }

        /// <summary>
        /// Gets the name of this library.
        /// </summary>
        public override string AssemblyName
        {
            get;
        } = "Cacomixtle.Components";

        /// <summary>
        /// Gets the full version number of the library, including revision numbers.
        /// </summary>
        public override string AssemblyVersion
        {
            get;
        } = "0.9.9.9660";

        /// <summary>
        /// Gets a short description of the library.
        /// </summary>
        public override string AssemblyDescription
        {
            get;
        } = "Cacomixtle is a Grasshopper plugin that automates the design and segmentation of molds for double-curved precast elements. Built in Python on RhinoCommon, it couples geometric analysis (curvature, continuity, developability, symmetry) with rule-based decisions to select a mold strategy—plug, sandwich, drawer, boxed counter-mold, waffle, and more—then generates the segmentation, ribs, flanges, draft-angle checks, and unrolling needed for fabrication.";

        /// <summary>
        /// Gets the author of this library.
        /// </summary>
        public override string AuthorName
        {
            get;
        } = "Jane Doe";

        /// <summary>
        /// Gets the contact details of the author.
        /// </summary>
        public override string AuthorContact
        {
            get;
        } = "author@mail.example";

        private static readonly string s_assemblyIconData = "iVBORw0KGgoAAAANSUhEUgAAABgAAAAYCAYAAADgdz34AAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwgAADsIBFShKgAAAApVJREFUSEvtVN9rUmEYPrejm/4EoauCYt0Fu9GuuvTuWDfzR5JHV7rN49nc2FyYYU7PsPazTIu1NiQsYS7WNhAvlgQpdaEswkkXiyAaNFhQ8cXz6bHTZ5sGXe6BFz+e93mf93vfT+W4I7SC9/KlTo/JEB+wGLpHnd3H2fy/Ah7wgqdk4bWcZOJ98lAv2Sm9JunE9Gc0ZIvaBWrhAS94wpsbNF/UT/u9ZP9jhUY2tfANHFvcCqhZeXSv4QNP6oORZgPD6S/bpUYyEfHvKZNMiPb+iCiUIm5hXxYFgsAZHHLQQDt7Y+irUg8veP6x8id3o1VFgBF9DlM14hZiiulBAY3HbKigRqmHl2q4Gu6PjxUUASIVu02CTus71pCNW73WCrTqWnix/pxk5hNq0QPZvxfut+2yhmxAMxf4vR6E32VdYP056QqvKWwsU0H55cb36z3G3FL0Jimupcn7V1mSX042THEGhxw00JY212ktPuHF+lOszM/ldsqFn1GvcyuTmKQFu9UyjXxG1SCTbPDQQIua7eLmD3iwvg3g1ZemQmsw+fAmTwau2si5M6dI4JqlaTXgus6eJiN9PVQLDrUtf6yyx+aC+MVinGi1WsJxHNGf72pqAA45nU5HVhfjNd5jc7F+TZAlp0ZZw7GODmpi1l9oagAOOWhyqfkaLzn/vnsWsts+gQarj2PkzphEHoZGmxqAQw6a+vskWJ9DgXGfzoQLn7aK9JvCNgCH3UPT1mpUwJgI+lcxLgpJPOjMoJNkw0EaOIMbsRufqWq0HMcd/sB1KGJE58kTGl408iQ23EfeTk3SwBkccvWLKPr23kA9ASCLgg9rWQ8FyPOgX1mTr57GraFt6/YHQpYcWjw+DcmB2x7h/+AXH/aBVOV/jfcAAAAASUVORK5CYII=";

        private static readonly string s_categoryIconData = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwgAADsIBFShKgAAAAbdJREFUOE9jYBhwUJ4YWTGns2FxU2GqLrocLtCUm2QI0gPSy1CWFD7l6dUz/++cPvSnqzQnFF0xOgCpuXXywJ/nN879L08Kn8FQHh+ucGH/tlvfX9z/f2rn+t8VqVEu/aUZNf0lGc/6SzL+QvEzkFhFcoTHiW1rf4PUgvSA9IJNnd5c2QASBOEZLVUv+ksz/2PDU+pLX8DUgfTAnVWXGRv68dHN/1+f3f3fX5H3bFpNwf85zRVwjSA2SAwkB1Lz+cnt/y35yQjv1tfXs1w+tPPGrmVz325dMO33+/vX/r+6deH//PYaMAaxQWIguR1LZr27enT3DZAeuAEgcHDtYqPekowf+9Yv/2+so/m/PiMO7gIQGyS2d92y/yA1R7auNkHRDAMTy7LO9NRX/GdkZPxfEB0ENwDEBon1N1X/7yvJPIOuDw4mlmR57Fg84/umhTP+L+lphBsAYoPEQHIgNej6kIFMpI+9yMK+luV9pZn/VzVVgzGIPaerYSVIDqQGXRMMCEAldTQUpdRashPfH+nr/n+or+s/iA0SA8kxMDBIQNViBTwwRl9pmsmUipw1IAxiY1MzOAAAEmQp/IcMgUMAAAAASUVORK5CYII=";

        /// <summary>
        /// Gets the icon for the library.
        /// </summary>
        public override Bitmap AssemblyIcon
        {
            get;
        } = PluginIcon;

        public static readonly Bitmap PluginIcon;

        public static readonly Bitmap PluginCategoryIcon;

        static AssemblyInfo()
        {
            PluginIcon = null;
            PluginCategoryIcon = null;
            if (!s_assemblyIconData.Contains("ASSEMBLY-ICON"))
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(s_assemblyIconData)))
                {
                    PluginIcon = new Bitmap(stream);
                }
            }
            if (!s_categoryIconData.Contains("ASSEMBLY-CATEGORY-ICON"))
            {
                using (MemoryStream stream2 = new MemoryStream(Convert.FromBase64String(s_categoryIconData)))
                {
                    PluginCategoryIcon = new Bitmap(stream2);
                }
            }
        }
    }
}
