/*
 * Provides a user control for editing a WorkVersionFilter through data binding. A quick search box
 * and a toggle checkbox are always shown, and a collapsible detail panel holds the title, number,
 * year and lookup editors. The constructor builds the controls and collapses the detail panel.
 * Outside design mode it then fills the autocomplete and lookup sources, wires the bindings, and
 * finally creates the filter and adds it to bsFilter. Callers read Filter, which commits pending
 * edits first, and the checkbox expands or collapses the detail panel and resizes the control to
 * fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.Enums;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;
using System.Globalization;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Library.Forms.Works
{
    /// <summary>
    /// A search panel for works.
    /// </summary>
    public partial class WorkVersionSearchPanel : UserControl
    {
        /// <summary>
        /// The single filter instance behind every binding; it is only created outside design mode,
        /// so it stays null in the designer.
        /// </summary>
        private readonly WorkVersionFilter m_filter;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkVersionSearchPanel"/> class.
        /// </summary>
        public WorkVersionSearchPanel()
        {
            InitializeComponent();
            // Collapsing before the design-mode return means both the designer and the running
            // control start with only the quick search row visible.
            splitContainer1.Panel2Collapsed = true;
            // Returning here skips the lookup sources and bindings, which read the active
            // connection and the basic data cache.
            if (Jalbeno.Core.DesignUtilities.InDesignMode)
                return;
            InitializeMusicKeysLookup();
            InitializeBinding();
            InitializeAuthorLookup();
            InitializeGenreLookup();
            InitializeLanguageLookup();
            InitializePublisherLookup();
            // The filter is created only after InitializeBinding has given bsFilter its schema;
            // adding it makes it the current item that every binding reads and writes.
            m_filter = new WorkVersionFilter();
            bsFilter.Add(m_filter);
        }

        private void InitializeMusicKeysLookup()
        {
            AutoCompleteStringCollection keyCompletion = new AutoCompleteStringCollection();
            // Only the localized display strings are offered, so tonality is typed and stored as
            // free text rather than as an enum value.
            keyCompletion.AddRange(Framework.Tools.ts_Tools.GetLocalizedEnumValues<MusicKeys>().Select(kvp => kvp.Value).ToArray());
            txtTonality.AutoCompleteCustomSource = keyCompletion;
        }

        /// <summary>
        /// Returns the search filter this control is showing.
        /// </summary>
        public WorkVersionFilter Filter
        {
            get
            {
                // Commits the binding source's pending edit before the filter is handed out, so
                // callers see the values just typed.
                bsFilter.EndEdit();
                return m_filter;
            }
        }

        void InitializePublisherLookup()
        {
            // The dropdown shows only the search-name column with no header, and empty null text
            // and prompt leave a cleared editor blank; its rows are persons of the publisher
            // address type.
            EditorButtonTools.MakeNullableFilter(cboPublisher);
            cboPublisher.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Suchname"));
            cboPublisher.Properties.ShowHeader = false;
            cboPublisher.Properties.NullValuePrompt = string.Empty;
            cboPublisher.Properties.NullValuePromptShowForEmptyValue = true;
            cboPublisher.Properties.NullText = string.Empty;
            cboPublisher.Properties.DataSource = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = ts_DataContactCategory.ts_Adressart.Verlag });
        }
        void InitializeLanguageLookup()
        {
            EditorButtonTools.MakeNullableFilter(cboLanguage);
            cboLanguage.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TwoLetterISOLanguageName"));
            cboLanguage.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName"));
            // Display and value member are both the two-letter code, so the filter's LanguageCode
            // receives a code such as "fr"; DisplayName appears only in the dropdown.
            cboLanguage.Properties.DisplayMember = "TwoLetterISOLanguageName";
            cboLanguage.Properties.ValueMember ="TwoLetterISOLanguageName";
            cboLanguage.Properties.ShowHeader = false;
            cboLanguage.Properties.NullValuePrompt = string.Empty;
            cboLanguage.Properties.NullValuePromptShowForEmptyValue = true;
            cboLanguage.Properties.NullText = string.Empty;
            cboLanguage.Properties.DataSource = CultureInfo.GetCultures(CultureTypes.NeutralCultures).OrderBy(c => c.TwoLetterISOLanguageName).ToList();
        }

        void InitializeGenreLookup()
        {
            EditorButtonTools.MakeNullableFilter(cboGenre);
            cboGenre.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboGenre.Properties.ShowHeader = false;
            cboGenre.Properties.NullValuePrompt = string.Empty;
            cboGenre.Properties.NullText = string.Empty;
            cboGenre.Properties.NullValuePromptShowForEmptyValue = true;
            // Only types flagged as genre are listed, and ToList takes a snapshot of the cache
            // when the control is constructed.
            cboGenre.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Dispo).Where(n => n.WorkTyp.IsFlaggedWith(ts_DataTyp.WorkTyps.Genre)).ToList();
        }
        void InitializeAuthorLookup()
        {
            EditorButtonTools.MakeNullableFilter(cboAuthor);
            cboAuthor.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Suchname"));
            cboAuthor.Properties.ShowHeader = false;
            cboAuthor.Properties.NullValuePrompt = string.Empty;
            cboAuthor.Properties.NullValuePromptShowForEmptyValue = true;
            cboAuthor.Properties.NullText = string.Empty;
            // Set up like the publisher lookup, but listing persons of the composer address type.
            cboAuthor.Properties.DataSource = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = ts_DataContactCategory.ts_Adressart.Komponist });
        }
        private void InitializeBinding()
        {
            // Assigning the type gives the binding source a schema, so the property-name bindings
            // below resolve before any filter instance exists.
            bsFilter.DataSource = typeof(WorkVersionFilter);
            txtSearchText.DataBindings.Add("Text", bsFilter, "SearchText");
            txtOriginalTitle.DataBindings.Add("Text", bsFilter, "OriginalTitle");
            txtTitle.DataBindings.Add("Text", bsFilter, "Title");
            txtSubTitle.DataBindings.Add("Text", bsFilter, "SubTitle");
            txtOpusNumber.DataBindings.Add("Text", bsFilter, "OpusNumber");
            txtISMN.DataBindings.Add("Text", bsFilter, "ISMN");
            txtOrderNumber.DataBindings.Add("Text", bsFilter, "OrderNumber");
            txtTonality.DataBindings.Add("Text", bsFilter, "Tonality");
            txtSetNumber.DataBindings.Add("Text", bsFilter, "SetNumber");

            Binding b;
            // String
            b = cboLanguage.DataBindings.Add("EditValue", bsFilter, "LanguageCode", true);
            // Formatting is enabled and both null values are null, so an empty editor and a null
            // filter property map onto each other.
            b.NullValue = null;
            b.DataSourceNullValue = null;

            // Int32?
            b = txtDebutYear.DataBindings.Add("Text", bsFilter, "DebutYear", true);
            // Shows a null year as empty text and a value such as 1850 as "1850".
            b.Format += (sender, args) => {
                var value = (int?)args.Value;
                args.Value = value.HasValue ? value.Value.ToString() : string.Empty;
            };
            // Empty text becomes null, digits are parsed in the current culture, and unparsable
            // text such as "18x0" also becomes null, which clears the year criterion instead of
            // rejecting the input.
            b.Parse += (sender, args) =>
            {
                string value = args.Value.ToString();
                if (string.IsNullOrEmpty(value))
                {
                    args.Value = null;
                    return;
                }
                int result;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
                {
                    args.Value = result;
                }
                else
                {
                    args.Value = null;
                }
            };

            // Author
            b = cboAuthor.DataBindings.Add("EditValue", bsFilter, "Author", true);
            b.NullValue = null;
            b.DataSourceNullValue = null;

            // String
            txtVersion.DataBindings.Add("Text", bsFilter, "Version");

            // Publisher
            b = cboPublisher.DataBindings.Add("EditValue", bsFilter, "Publisher", true);
            b.NullValue = null;
            b.DataSourceNullValue = null;
            // String
            txtCatalogNumber.DataBindings.Add("Text", bsFilter, "CatalogNumber");

            // Int32?
            b = txtPublicationYear.DataBindings.Add("Text", bsFilter, "PublicationYear", true);
            // Same null-to-empty display as the debut year.
            b.Format += (sender, args) =>
            {
                var value = (int?)args.Value;
                args.Value = value.HasValue ? value.Value.ToString() : string.Empty;
            };
            // Same parsing rules as the debut year: empty or unparsable text gives null, and an
            // integer gives the year.
            b.Parse += (sender, args) =>
            {
                string value = args.Value.ToString();
                if (string.IsNullOrEmpty(value))
                {
                    args.Value = null;
                    return;
                }
                int result;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
                {
                    args.Value = result;
                }
                else
                {
                    args.Value = null;
                }
            };

            // Genre
            b = cboGenre.DataBindings.Add("EditValue", bsFilter, "Genre", true);
            // Null mapping in both directions, as for the other lookups.
            b.NullValue = null;
            b.DataSourceNullValue = null;
        }

        /// <summary>
        /// The height is recomputed so the control fits whichever panels are visible, and the width
        /// is kept. When checked, cboLanguage is treated as the lowest detail editor: Panel1 height
        /// 40 + its Y 200 + height 20 + bottom margin 3 + splitter width 4 gives 267. When
        /// unchecked, the height is the checkbox's bottom edge plus its margin.
        /// </summary>
        private void chkShowDetailedSearch_CheckedChanged(object sender, EventArgs e)
        {
            Control last;
            if (chkShowDetailedSearch.Checked)
            {
                splitContainer1.Panel2Collapsed = false;
                last = cboLanguage;
                Size = new System.Drawing.Size(Size.Width, splitContainer1.Panel1.Size.Height + last.Location.Y + last.Height + last.Margin.Bottom + splitContainer1.SplitterWidth);
            }
            else
            {
                splitContainer1.Panel2Collapsed = true;
                last = chkShowDetailedSearch;
                Size = new System.Drawing.Size(Size.Width, last.Location.Y + last.Height + last.Margin.Bottom);
            }
        }
    }
}
