/*
 * Declares contracts for building a page and related data types. PreViewElement bundles a type
 * code, text, a C1 style and a C1PrintDocument. IPageelement adds content, headers, footers, page
 * breaks and a footer page count. It sets margins and a tab string, and returns its output as a
 * page string, as code or as a C1PrintDocument preview. IObjectReference only hands out an object
 * reference.
 */
using System;
using C1.C1Preview;

namespace Jalbeno.Writer
{
    public struct PreViewElement
    {
        public int Type;
        public string Text;
        public C1.C1Preview.Style Style;
        public C1.C1Preview.C1PrintDocument C1Printdoc;

    }

    public interface IPageelement
    {
        void Add(object o);

        String getPage();

        String getCode();
        C1.C1Preview.C1PrintDocument getPreViewObject();

        /*Sonderelemente für die eineindeutige Werbung*/
        void PageBreak();
        void AddHeader(object o);
        void Addfooter(object o);
        void AddFooterPageCount(String Text, string Trenner, int Fontsize, int @break, ALIGN Align);
        /// <summary>
        /// Takes the same Text and Trenner pair as AddFooterPageCount, but returns the result as a
        /// string.
        /// </summary>
        String getPageCountString(String Text, String Trenner);

        String tab
        {
            get;
            set;
        }
        int LeftMargin
        {
            get;
            set;
        }
        int RightMargin
        {
            get;
            set;
        }
        int TopMargin
        {
            get;
            set;
        }
        int BottomMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Returns object, so callers must cast the copy back to the concrete type they need.
        /// </summary>
        object Clone();
    }

    public interface IObjectReference
    {
        /* Erzeugt zur Gestaltung der Kopf- und Fußzeilendesignelemente auf der Page*/
        object getObjectRef();
    }
}
