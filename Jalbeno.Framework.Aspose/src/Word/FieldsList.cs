/*
 * Keeps WordField objects in the order they were parsed and links each newly added field to its
 * enclosing field by depth. It also offers lookup by start node and text summaries: counts per
 * field type and an indented tree.
 */
#region Usings directives

using System;
using System.Collections.Generic;
using Aspose.Words;
using Aspose.Words.Fields;
using Jalbeno.Framework.Aspose.Word.Fields;

#endregion

namespace Jalbeno.Framework.Aspose.Word
{
    public class FieldsList : List<WordField>
    {

        /// <summary>
        /// Compares by reference and returns the first field whose StartNode is that node, or null.
        /// </summary>
        public WordField Find(Node startNode)
        {
            foreach (WordField Field in this)
            {
               if (Field.StartNode == startNode)
                   return Field;
            }
            return null;
        }

        public void AddField(WordField field)
        {
            if( field.Depth == 0 )
            {
                field.ParentField = null;
            }
            else
            {
                // Because fields arrive in document order, the nearest earlier field one level
                // shallower is the enclosing one. If none is found, ParentField is left unchanged.
                for (int i = Count - 1; i >=0; i--)
                {
                    if (this[i].Depth == field.Depth - 1)
                    {
                        field.ParentField = this[i];
                        break;
                    }
                }
            }
            base.Add(field);
        }

        public override string ToString()
        {
            var fd = new Dictionary<FieldType, int>();
            string strBuild = null;
            foreach (WordField Field in this)
            {
                if (!fd.ContainsKey(Field.StartNode.FieldType))
                {
                    fd.Add(Field.StartNode.FieldType, 1);
                }
                else
                {
                    fd[Field.StartNode.FieldType] = fd[Field.StartNode.FieldType] + 1;
                }
            }
            foreach (FieldType ft in fd.Keys)
            {
                // Entries are joined with no separator, and an empty list yields null.
                strBuild += (string.Format("Campi {0} = {1} trovati.", ft, fd[ft]));
            }
            return strBuild;
        }

        public string TreeView()
        {
            var res = string.Empty;
            foreach (WordField wf in this)
            {

                // Prints Depth + 1 bars, so depth 0 gets one bar and depth 2 gets three.
                for (int c = 0; c <= wf.Depth; c++)
                {
                    res += ("        |");
                }
                res += wf + "" + Environment.NewLine;
            }
            return res;
        }

        public int Depth
        {
            get
            {
                // The depth of the first field, or -1 for an empty list.
                if (this.Count > 0)
                {
                    return this[0].Depth;
                }
                return -1;
            }
        }
    }
}
