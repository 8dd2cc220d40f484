/*
 * Wraps one page object chosen by OutputType: an HTML, RTF or preview page, none for PDF. Each
 * member passes the call to that inner page. Add, AddHeader and Addfooter first unwrap their
 * argument through IObjectReference, so the page receives the inner element rather than its
 * wrapper. Clone copies the wrapper and also clones the inner page for its type.
 */
using System;
using Jalbeno.Writer.RTF_Writer;
using Jalbeno.Writer.PREVIEW_Writer;
using Jalbeno.Writer.HTML_Writer;

namespace Jalbeno.Writer
{
    public class Reportelement : IObjectReference, IPageelement, ICloneable
    {
        /// <summary>
        /// Selects the inner page type and, in Clone, the type to cast to.
        /// </summary>
        protected OutputType TYP;
        /// <summary>
        /// Inner page; stays null for PDF and for any OutputType without a case.
        /// </summary>
        protected IPageelement TObj;

        public Reportelement(OutputType Format, PaperSize size)
        {
            this.TYP = Format;
            switch (this.TYP)
            {
                case OutputType.HTML:
                    this.TObj = new htmlPage();
                    break;
                case OutputType.RTF:
                    this.TObj = new rtfPage(size);
                    break;
                case OutputType.PView:
                    this.TObj = new preViewPage(size);
                    break;
                case OutputType.PDF:
                    break;
            }
        }

        /// <summary>
        /// Like the first constructor, but passes tab to the RTF and preview pages; the HTML page
        /// is built without it.
        /// </summary>
        public Reportelement(OutputType Format, PaperSize size, String tab)
        {
            this.TYP = Format;
            switch (this.TYP)
            {
                case OutputType.HTML:
                    this.TObj = new htmlPage();
                    break;
                case OutputType.RTF:
                    this.TObj = new rtfPage(size, tab);
                    break;
                case OutputType.PView:
                    this.TObj = new preViewPage(size, tab);
                    break;
                case OutputType.PDF:
                    break;
            }
        }

        /// <summary>
        /// Unwraps the wrapper so that the page stores the inner format object. A non-IObjectReference
        /// argument throws an InvalidCastException.
        /// </summary>
        public void Add(Object o)
        {
            object inner = ((IObjectReference)o).getObjectRef();
            this.TObj.Add(inner);
        }

        /// <summary>
        /// Same unwrapping as Add; a non-IObjectReference argument throws InvalidCastException.
        /// </summary>
        public void Addfooter(Object o)
        {
            object inner = ((IObjectReference)o).getObjectRef();
            this.TObj.Addfooter(inner);
        }

        public void AddHeader(Object o)
        {
            object inner = ((IObjectReference)o).getObjectRef();
            this.TObj.AddHeader(inner);
        }

        /// <summary>
        /// Passed straight to the inner page without unwrapping, since all arguments are plain
        /// values.
        /// </summary>
        public void AddFooterPageCount(String Text, String Trenner, int Fontsize, int @break, ALIGN Align)
        {
            this.TObj.AddFooterPageCount(Text, Trenner, Fontsize, @break, Align);
        }

        public String getPageCountString(String Text, String Trenner)
        {
            return this.TObj.getPageCountString(Text, Trenner);
        }

        public int BottomMargin
        {
            get { return this.TObj.BottomMargin; }
            set { this.TObj.BottomMargin = value; }
        }
        public string getCode()
        {
            return this.TObj.getCode();
        }

        public string getPage()
        {
            return this.TObj.getPage();
        }

        public C1.C1Preview.C1PrintDocument getPreViewObject()
        {
            return this.TObj.getPreViewObject();
        }

        public int LeftMargin
        {
            get { return this.TObj.LeftMargin; }
            set { this.TObj.LeftMargin = value; }
        }

        public void PageBreak()
        {
            this.TObj.PageBreak();
        }

        public int RightMargin
        {
            get { return this.TObj.RightMargin; }
            set { this.TObj.RightMargin = value; }
        }

        public string tab
        {
            get { return this.TObj.tab; }
            set { this.TObj.tab = value; }
        }
        public int TopMargin
        {
            get { return this.TObj.TopMargin; }
            set { this.TObj.TopMargin = value; }
        }

        /// <summary>
        /// Returns the inner page, so a Reportelement can itself be unwrapped by code that calls
        /// getObjectRef.
        /// </summary>
        public object getObjectRef()
        {
            return TObj;
        }

        /// <summary>
        /// MemberwiseClone would leave both copies sharing one page, so the inner page is cloned
        /// through its concrete type; a PDF clone keeps the null page.
        /// </summary>
        public object Clone()
        {
            TObj.GetType();
            var clone = (Reportelement)MemberwiseClone();
            switch (TYP)
            {
                case OutputType.HTML:
                    clone.TObj = (IPageelement)((htmlPage)clone.TObj).Clone();
                    break;
                case OutputType.RTF:
                    clone.TObj = (IPageelement)((rtfPage)clone.TObj).Clone();
                    break;
                case OutputType.PView:
                    clone.TObj = (IPageelement)((preViewPage)clone.TObj).Clone();
                    break;
            }
            return clone;
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        object IPageelement.Clone()
        {
            return this.Clone();
        }
    }
}
