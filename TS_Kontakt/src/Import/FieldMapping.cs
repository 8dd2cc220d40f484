/*
 * Holds one serializable mapping from a field identifier to a column name in an import file, with
 * two flags: whether empty values may overwrite, and whether the field is an identity mapping.
 * Each setter raises PropertyChanged only when the stored value actually changes. Changing FieldId
 * clears both flags, so a mapping moved to another field has to be configured again. The
 * IDataClass members persist nothing: Save and Delete report success, and RejectChanges does
 * nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Jalbeno.Core;
using Jalbeno.DataClasses;

namespace Jalbeno.Kontakt.Import
{
    public class FieldMapping: IDataClass, INotifyPropertyChanged
    {
        #region Variablen und Properties

        private string m_fieldId;
        /// <summary>
        /// Each public property is stored as an XML attribute, so a mapping serializes as a single
        /// element.
        /// </summary>
        [XmlAttribute()]
        public string FieldId
        {
            get { return m_fieldId; }
            set
            {
                if (m_fieldId != value)
                {
                    m_fieldId = value;
                    OnNotifPropertyChanged("FieldId");
                    // The flags are cleared after the FieldId event, and each raises its own event
                    // only if it was true; for example, true becomes false and notifies, while
                    // false stays silent.
                    ImportEmptyValues = false;
                    IsIdentityMapping = false;
                }
            }
        }


        private string m_fieldNameInFile;
        [XmlAttribute()]
        public string FieldNameInFile
        {
            get { return m_fieldNameInFile; }
            set
            {
                if (m_fieldNameInFile != value)
                {
                    m_fieldNameInFile = value;
                    OnNotifPropertyChanged("FieldNameInFile");
                }
            }
        }


        private bool m_importEmptyValues;
        [XmlAttribute()]
        /// <summary>
        /// Kann der Wert überschrieben werden, auch wenn im Datensatz kein Wert steht?
        /// </summary>
        public bool ImportEmptyValues
        {
            get { return m_importEmptyValues; }
            set
            {
                if (m_importEmptyValues != value)
                {
                    m_importEmptyValues = value;
                    OnNotifPropertyChanged("ImportEmptyValues");

                }
            }
        }

        private bool m_isIdentityMapping;
        [XmlAttribute()]
        public bool IsIdentityMapping
        {
            get { return m_isIdentityMapping; }
            set
            {
                if (m_isIdentityMapping != value)
                {
                    m_isIdentityMapping = value;
                    OnNotifPropertyChanged("IsIdentityMapping");
                }
            }
        }


        #endregion

        #region IDataClass Members

        public bool Save(out string message)
        {
            message = "";
            return true;
        }

        [XmlIgnore()]
        public bool IsNew
        {
            // No code here assigns IsNew or IsDirty, so both stay false, and XmlIgnore keeps them
            // out of the XML.
            get; private set;
        }

        [XmlIgnore()]
        public bool IsDirty { get; private set; }

        public bool Delete()
        {
            return true;
        }

        public void RejectChanges()
        {
        }

        #endregion

        #region propertyChanged

        private void OnNotifPropertyChanged(string propertyName)
        {
            // The null check skips raising when nothing is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
}
