/*
 * Exposes a ctrl_PersStamm control through the IPersDetailPage interface, storing the page's data
 * record and parent form and taking its caption from PersStammPage_SR.
 */
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Kontakt;
namespace Jalbeno.Kontakt.Forms2
{
    public class PersStammPage : IPersDetailPage
    {
        ctrl_PersStamm m_control = null;
        Form m_parent = null;
        ts_DataPersonal m_data = null;
        public System.Windows.Forms.Control Control
        {
            get {
                // The control is created on first access and the same instance is returned
                // afterwards; Data and Parent are only stored here and are never passed to it.
                if (m_control == null)
                {
                    m_control = new ctrl_PersStamm();
                }
                return m_control; }
        }

        public ts_DataPersonal Data
        {
            get { return m_data; }
            set {
                if (m_data != value)
                {
                    m_data = value;
                } }
        }
        public Form Parent
        {
            get { return m_parent; }
            set {
                if (m_parent != value)
                {
                    m_parent = value;
                } }
        }

        public string Caption
        {
            get { return PersStammPage_SR.PageCaption; }
        }
    }
}
