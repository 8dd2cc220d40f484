/*
 * A tool strip drop-down button whose text is set through CustomText and whose drop-down lists the
 * assigned contact's full name and address, with the arrow shown only while a contact is set.
 */
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Forms
{
    /// <summary>A toolbar button showing a text (CustomText); its drop-down shows the name and address of a contact.</summary>
    public class ContactToolStripDropDownButton : ToolStripDropDownButton
    {
        private ts_DataPersonal m_contact;

        public string CustomText
        {
            get { return Text; }
            set { Text = value; }
        }

        public ts_DataPersonal Contact
        {
            get { return m_contact; }
            set
            {
                m_contact = value;
                // The items are rebuilt on every set: the full name, then the address only when it
                // is not empty, so a contact without an address gives one item. Null leaves no
                // items and hides the arrow.
                DropDownItems.Clear();
                if (value != null)
                {
                    DropDownItems.Add(value.Fullname);
                    if (!string.IsNullOrEmpty(value.Adresse))
                    {
                        DropDownItems.Add(value.Adresse);
                    }
                }
                ShowDropDownArrow = value != null;
            }
        }
    }
}
