// Stand-in for ComponentOne C1FlexGrid: the interface a control implements to act as a cell editor of the grid.
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public interface IC1EmbeddedEditor
    {
        void C1EditorInitialize(object value, IDictionary editorAttributes);
        object C1EditorGetValue();
        bool C1EditorValueIsValid();
        void C1EditorUpdateBounds(Rectangle rc);
        bool C1EditorKeyDownFinishEdit(KeyEventArgs e);
        string C1EditorFormat(object value, string mask);
        UITypeEditorEditStyle C1EditorGetStyle();
    }
}
