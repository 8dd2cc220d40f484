using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table AddressPlan: an address list: whom it lists (CastSelection), how it groups them, its title (with fields), its page, font and columns (ts_DataAddressColumn) and further settings.</summary>
    public class ts_DataAddressPlan : ts_DataRecord, IPlan
    {
        private static readonly string[] s_columns = { "Name", "Header", "Grouping", "FilterProductionteam", "FilterSex", "FilterWithBirthday", "Landscape", "PaperKind", "FontFamily", "FontSize", "Settings" };
        internal static readonly string SelectSql = Select("AddressPlan", "AddressPlanId", s_columns);

        internal ts_DataAddressPlan(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAddressPlan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "AddressPlan"; } }

        protected override string KeyColumn { get { return "AddressPlanId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int AddressPlanId
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>The title; fields in brackets take the values of the list (PlanHeaderConverter).</summary>
        public string Header
        {
            get { return Get<string>("Header"); }
            set { Set("Header", value); }
        }

        public GroupingEnum Grouping
        {
            get { return Get<GroupingEnum>("Grouping"); }
            set { Set("Grouping", value); }
        }

        /// <summary>Whom the list shows.</summary>
        public CastSelection FilterProductionteam
        {
            get { return Get<CastSelection>("FilterProductionteam"); }
            set { Set("FilterProductionteam", value); }
        }

        public PersonFilter.Sex FilterSex
        {
            get { return Get<PersonFilter.Sex>("FilterSex"); }
            set { Set("FilterSex", value); }
        }

        public bool FilterWithBirthday
        {
            get { return Get<bool>("FilterWithBirthday"); }
            set { Set("FilterWithBirthday", value); }
        }

        public bool Landscape
        {
            get { return Get<bool>("Landscape"); }
            set { Set("Landscape", value); }
        }

        public PaperKind PaperKind
        {
            get { return Get<PaperKind>("PaperKind"); }
            set { Set("PaperKind", value); }
        }

        internal string FontFamily
        {
            get { return Get<string>("FontFamily"); }
            set { Set("FontFamily", value); }
        }

        internal string FontSize
        {
            get { return Get<string>("FontSize"); }
            set { Set("FontSize", value); }
        }

        internal string SettingsXml
        {
            get { return Get<string>("Settings"); }
            set { Set("Settings", value); }
        }

        private List<ts_DataAddressColumn> m_planCols;
        private AddressPlanSettings m_settings;

        /// <summary>How a list groups its rows; some groupings go by two names.</summary>
        public enum GroupingEnum
        {
            None = 0,
            [System.ComponentModel.Description("By first letter of last name")]
            ByName = 1,
            FirstLetterOfLastName = ByName,
            [System.ComponentModel.Description("By contact category")]
            ByContactCategory = 2,
            Category = ByContactCategory,
            [System.ComponentModel.Description("By contact category order")]
            ByContactCategorySort = 3,
            SortCategory = ByContactCategorySort,
            ByWorkarea = 4,
            ContractType = ByWorkarea,
            // The names part 008's address plan report gives them.
            Alpha = ByName,
            ByDepartment = ByWorkarea,
            BySeason = 5,
            ByCasts = 6
        }

        /// <summary>Whom a list shows, and the kinds of lists the groupings and sortings are chosen for.</summary>
        public enum CastSelection
        {
            ProducationTeam = 0,
            Production = 1,
            Cast = 2,
            Season = 3,
            Contracts = 4,
            PersonBased = 10,
            CastBased = 11,
            ContractBased = 12,
            CrewBased = 13,
            // The names part 008 gives the selections (its wizard, settings form and plan view).
            None = ProducationTeam,
            FreeCasting = ProducationTeam,
            GuestList = ProducationTeam,
            ONLY_PRODUCTIONTEAM = Production,
            ProductionGuestList = Production,
            Filmcast = Cast,
            Actors = Cast,
            DistProd = Cast,
            ProductionCastList = Cast,
            Seasoncast = Season,
            Single = Season,
            AllPersons = Season,
            Contract = Contracts,
            ContractType = Contracts,
            ContractGuestlist = Contracts
        }

        /// <summary>The kinds of contracts a list keeps.</summary>
        public enum ContractType
        {
            Both = 0,
            Employee = 1,
            Guest = 2
        }

        /// <summary>The kinds of contracts the list keeps (kept in the settings).</summary>
        public ContractType FilterGuest
        {
            get { return Settings.FilterGuest; }
            set { Settings.FilterGuest = value; }
        }

        /// <summary>Whether the list keeps active or inactive persons (the settings' ActiveInactiveFilter).</summary>
        public FilterActiveInactivePersons ActiveInactivePersons
        {
            get { return Settings.ActiveInactiveFilter; }
            set { Settings.ActiveInactiveFilter = value; }
        }

        /// <summary>The font of the list.</summary>
        public FontInfo Font
        {
            get { return new FontInfo { FontFamily = FontFamily, Size = FontSize }; }
            set
            {
                FontFamily = value == null ? null : value.FontFamily;
                FontSize = value == null ? null : value.Size;
            }
        }

        /// <summary>The columns, in their order.</summary>
        public List<ts_DataAddressColumn> PlanCols
        {
            get { return m_planCols ?? (m_planCols = Connection.Load(ts_DataAddressColumn.SelectSql + " WHERE t.AddressPlanId = @p0 ORDER BY t.Sort, t.AddressPlanColId", r => new ts_DataAddressColumn(Connection, r), AddressPlanId)); }
            // null reads the columns anew at the next get.
            set { m_planCols = value; }
        }

        /// <summary>The further settings (kept as XML in the column Settings).</summary>
        public AddressPlanSettings Settings
        {
            get
            {
                if (m_settings == null)
                    m_settings = string.IsNullOrEmpty(SettingsXml) ? new AddressPlanSettings() : (AddressPlanSettings)new XmlSerializer(typeof(AddressPlanSettings)).Deserialize(new StringReader(SettingsXml));
                return m_settings;
            }
        }

        /// <summary>Saves the plan with its settings.</summary>
        public override bool Save(out string message)
        {
            if (m_settings != null)
            {
                StringWriter writer = new StringWriter();
                new XmlSerializer(typeof(AddressPlanSettings)).Serialize(writer, m_settings);
                SettingsXml = writer.ToString();
            }
            bool saved = base.Save(out message);
            if (saved && m_planCols != null)
            {
                // The columns (saved by the caller) belong to the plan, in their order.
                for (int i = 0; i < m_planCols.Count; i++)
                {
                    m_planCols[i].AddressPlanId = AddressPlanId;
                    m_planCols[i].Sort = i;
                }
            }
            return saved;
        }

        /// <summary>The contact categories the list keeps (the settings' node names).</summary>
        public List<string> GetContactCategoryNodeNames()
        {
            return Settings.ContactCategoryNodeNames;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
