// Stand-in for PlexityHide.GTP (not served): time items bound to a list, their times read from
// (and written back into) the properties NameInDS_Start and NameInDS_Stop of each item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace PlexityHide.GTP
{
    public class Layer
    {
        private object m_dataSource;

        internal Layer(GanttRow row)
        {
            Row = row;
            TimeItems = new List<TimeItem>();
            NameInDS_Start = "Start";
            NameInDS_Stop = "Stop";
        }

        internal GanttRow Row { get; private set; }

        internal List<TimeItem> TimeItems { get; private set; }

        public string NameInDS_Start { get; set; }

        public string NameInDS_Stop { get; set; }

        public string NameInDS_Identity { get; set; }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                TimeItems.Clear();
                foreach (object item in Items(value))
                {
                    BoundTimeItem timeItem = new BoundTimeItem(this, item);
                    TimeItems.Add(timeItem);
                    Row.Gantt.RaiseTimeItemBound(timeItem, item);
                }
                Row.Gantt.Relayout();
            }
        }

        public void Clear()
        {
            m_dataSource = null;
            TimeItems.Clear();
            Row.Gantt.Relayout();
        }

        /// <summary>The items of a list (a single object is a list of one).</summary>
        internal static IEnumerable Items(object dataSource)
        {
            if (dataSource == null)
            {
                return new object[0];
            }
            IListSource source = dataSource as IListSource;
            if (source != null)
            {
                return source.GetList();
            }
            return dataSource as IEnumerable ?? new[] { dataSource };
        }

        /// <summary>A time item of a list item: its times are the item's.</summary>
        private class BoundTimeItem : TimeItem
        {
            private readonly object m_item;
            private readonly PropertyDescriptor m_start;
            private readonly PropertyDescriptor m_stop;

            public BoundTimeItem(Layer layer, object item) : base(layer)
            {
                m_item = item;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                m_start = properties.Find(layer.NameInDS_Start, true);
                m_stop = properties.Find(layer.NameInDS_Stop, true);
                base.Start = Read(m_start);
                base.Stop = Read(m_stop);
                TimeItemLayout = layer.Row.Gantt.TimeItemLayouts.Count > 0 ? layer.Row.Gantt.TimeItemLayouts[0] : new TimeItemLayout();
            }

            public override DateTime Start
            {
                get { return base.Start; }
                set
                {
                    base.Start = value;
                    Write(m_start, value);
                }
            }

            public override DateTime Stop
            {
                get { return base.Stop; }
                set
                {
                    base.Stop = value;
                    Write(m_stop, value);
                }
            }

            private DateTime Read(PropertyDescriptor property)
            {
                object value = property == null ? null : property.GetValue(m_item);
                return value is DateTime ? (DateTime)value : DateTime.MinValue;
            }

            private void Write(PropertyDescriptor property, DateTime value)
            {
                if (property != null && !property.IsReadOnly && Read(property) != value)
                {
                    property.SetValue(m_item, value);
                }
            }
        }
    }
}
