using System.ComponentModel;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// The base of the work and its versions: a row written back as <see cref="ts_DataEditable"/> whose properties
    /// raise PropertyChanged when they are set to another value.
    /// </summary>
    public abstract class ts_DataWorkBase : ts_DataEditable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected ts_DataWorkBase(TsDBA connection) : base(connection)
        {
        }

        protected ts_DataWorkBase(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses, else the message is null.</summary>
        public override bool Save(out string error)
        {
            if (!base.Save(out error))
                return false;
            error = null;
            return true;
        }

        protected void Set<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                field = value;
                Changed(propertyName);
            }
        }

        protected void Changed(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
