/*
 * Loads an XML file when the control is built and fills a DevExpress tree list with one node per
 * element, per attribute and per text that sits beside other children. It then docks the list to
 * fill the control. AppendNodes walks the document depth first, so the tree follows document
 * order. The two columns must exist before it runs, because each node's values are a name-value
 * array matched to the columns by position.
 */
using System.Windows.Forms;
using System.Xml;
using ClassLibrary.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ClassLibrary
{
    /// <summary>
    /// Shows an XML file (e.g. an XML export) as a tree of its elements, attributes and texts.
    /// </summary>
    public class XmlUserControl : ExportViewerUserControl
    {
        private readonly TreeList treeList = new TreeList();

        public XmlUserControl(string xmlFilePath, ExportViewer parentForm)
            : base(parentForm)
        {
            TreeListColumn columnName = treeList.Columns.Add();
            columnName.Caption = "Name";
            columnName.Visible = true;
            TreeListColumn columnValue = treeList.Columns.Add();
            columnValue.Caption = "Value";
            columnValue.Visible = true;

            XmlDocument document = new XmlDocument();
            // A file that is missing or not well-formed throws here, before HasValidData is set.
            document.Load(xmlFilePath);
            AppendNodes(document.DocumentElement, null);
            treeList.ExpandAll();

            treeList.Dock = DockStyle.Fill;
            Controls.Add(treeList);
            Dock = DockStyle.Fill;
            HasValidData = true;
        }

        private void AppendNodes(XmlElement element, TreeListNode parentNode)
        {
            // An element that holds only text shows it as its value; attributes and child elements
            // become child nodes.
            bool textOnly = element.ChildNodes.Count == 1 && element.FirstChild is XmlText;
            // Example: an element a with attribute x=1 and the sole text hi gives node a with
            // value hi and child @x = 1; if a also held an element b, a gets no value and its
            // children are #text = hi and b.
            TreeListNode node = treeList.AppendNode(new object[] { element.Name, textOnly ? element.InnerText : null }, parentNode);

            foreach (XmlAttribute attribute in element.Attributes)
                treeList.AppendNode(new object[] { "@" + attribute.Name, attribute.Value }, node);

            foreach (XmlNode child in element.ChildNodes)
            {
                // Comments, CDATA sections and processing instructions match neither branch and
                // are not shown.
                if (child is XmlElement)
                    AppendNodes((XmlElement)child, node);
                else if (child is XmlText && !textOnly)
                    treeList.AppendNode(new object[] { "#text", child.Value }, node);
            }
        }
    }
}
