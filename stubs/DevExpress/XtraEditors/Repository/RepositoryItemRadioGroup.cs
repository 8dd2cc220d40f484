// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup (DevExpress): the choices of
// a radio group and its appearance.
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Appearance = new AppearanceObject();
            Items = new List<RadioGroupItem>();
        }

        public AppearanceObject Appearance { get; private set; }

        public List<RadioGroupItem> Items { get; private set; }
    }
}
