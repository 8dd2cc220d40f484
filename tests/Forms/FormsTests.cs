/*
 * Exercises the shared grid, picker, text box, list, dialog, lookup and print-rendering controls
 * on their own, without starting the program. Each test builds its control, sets properties or
 * feeds it events, and checks its visible state. Protected handlers such as key and wheel handlers
 * are reached through the reflective Call helper. Private child controls are reached through the
 * statically imported Field helper. Each test builds its own controls; the only shared state is
 * the thread culture, which the grid manager test swaps and then restores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.C1Preview;
using C1.Win.C1FlexGrid;
using Jalbeno.Framework.DevExpress.Forms;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.C1DocumentRenderer;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Forms
{
    /// <summary>The shared controls of parts 019 and 020, driven as their callers drive them.</summary>
    public class FormsTests
    {
        /// <summary>
        /// Finds the method on the given declaring type by name and by the runtime types of the
        /// arguments, so protected overrides such as OnKeyDown can be fed synthetic event
        /// arguments. Arguments must not be null, because their types are read with GetType. If no
        /// method matches, GetMethod returns null and the Invoke call fails.
        /// </summary>
        private static void Call(object owner, Type declaring, string method, params object[] args)
        {
            declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null)
                .Invoke(owner, args);
        }

        [Fact]
        public void FlexGridExKeepsSeveralSelectedRanges()
        {
            // Extended multi-selection lets the grid hold several ranges at once, and a 10 by 6
            // grid leaves room for two ranges that do not touch.
            var grid = new FlexGridEx { UseExtendedMultiSelection = true };
            grid.Rows.Count = 10;
            grid.Cols.Count = 6;

            grid.Select(grid.GetCellRange(1, 1, 2, 2));
            grid.SelectMulti(grid.GetCellRange(5, 3, 6, 4));

            // Cell (2,2) is a corner of the first range and (6,4) a corner of the second. Cell
            // (3,3) lies on a row between the two ranges (3 is outside 1-2 and 5-6), so it belongs
            // to neither range and is not highlighted.
            Assert.Equal(2, grid.GetSelections().Length);
            Assert.True(grid.IsCellHighlighted(2, 2));
            Assert.True(grid.IsCellHighlighted(6, 4));
            Assert.False(grid.IsCellHighlighted(3, 3));

            // A plain selection forgets the others.
            grid.Select(grid.GetCellRange(8, 1, 8, 1));
            Assert.Single(grid.GetSelections());
        }

        [Fact]
        public void FlexGridExCopiesAnEditDownTheSelectedRowsOfItsColumn()
        {
            // With UpdateAllSelected, a committed edit is copied into the same column of every
            // other selected row. The selection spans rows 1 to 3 and columns 1 to 2.
            var grid = new FlexGridEx { UseExtendedMultiSelection = true, UpdateAllSelected = true };
            grid.Rows.Count = 6;
            grid.Cols.Count = 3;
            grid.Select(grid.GetCellRange(1, 1, 3, 2));

            grid.StartEditing(1, 1);
            grid.Editor.Text = "x";
            grid.FinishEditing(true);

            // Rows 1 to 3 of column 1 get the value and row 4, outside the selection, stays null.
            // Cell (2,2) stays null as well, so only the edited column is filled, not the whole
            // selected block.
            Assert.Equal(new object[] { "x", "x", "x", null }, Enumerable.Range(1, 4).Select(r => grid.GetData(r, 1)).ToArray());
            Assert.Null(grid.GetData(2, 2));
        }

        [Fact]
        public void GridManagerLaysOutUnitsAndFindsTheirData()
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            // The invariant culture makes the decimal display format round "7.4567" to "7.46" with
            // a period. The finally block restores the previous culture so later tests on this
            // thread keep their own.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var grid = new C1FlexGrid();
                var manager = new GridManager(grid);
                // As the assertions below show, each data unit covers two grid columns and two
                // rows. Shift fills the unit's top left cell, Hours its right column over both
                // rows, and Note its bottom left cell.
                var cells = new UnitLayout(2, 2);
                cells.AddCellLayout("Shift", "Dienst", CellEditorType.Time, 1, 1, 60, 0, CellType.Normal);
                cells.AddCellLayout("Hours", "Stunden", CellEditorType.None, 1, 2, 40, 0, CellType.Normal, CellDisplayType.Decimal);
                cells.AddCellLayout("Note", "Notiz", CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
                var header = new UnitLayout(1, 1) { CellCaptions = true };
                header.AddCellLayout("Date", "Datum", CellEditorType.None, 1, 1, 0, 0, CellType.Fixed);
                var names = new UnitLayout(1, 1);
                // The fixed column shows one name per unit row with a width of 120, which the
                // assertion on column 0 checks.
                names.AddCellLayout("Name", string.Empty, CellEditorType.None, 1, 1, 120, 0, CellType.Fixed);
                manager.SetUnitLayout(cells, GridUnitType.Cells);
                manager.SetUnitLayout(header, GridUnitType.FixedRows);
                manager.SetUnitLayout(names, GridUnitType.FixedCols);

                // Three unit columns by two unit rows of 2 by 2 units, plus one fixed column and
                // one fixed row, give 1 + 3 * 2 = 7 columns and 1 + 2 * 2 = 5 rows.
                manager.ApplyGridLayout(3, 2);

                Assert.Equal(1 + 3 * 2, grid.Cols.Count);
                Assert.Equal(1 + 2 * 2, grid.Rows.Count);
                // Columns 1-2 hold the first unit column and columns 3-4 the second. Column 3 is
                // therefore a unit's first column and takes Shift's width of 60.
                Assert.Equal(60, grid.Cols[3].Width);
                Assert.Equal(120, grid.Cols[0].Width);
                // The header unit stretches over the two columns of a data unit.
                Assert.Equal(4, grid.GetMergedRange(0, 3).RightCol);
                Assert.Equal("Datum", grid.GetData(0, 3));

                var data = new UnitData(GridUnitType.Cells);
                data.SetCellData("Hours", new CellData { Value = "7.4567" });
                data.SetCellData("Note", new CellData { Value = "Probe" });
                data.SetCellData("Shift", new CellData { Value = "F1", Image = new System.Drawing.Bitmap(8, 8), IsImageRightAlignent = true });
                // Unit (1,1) is the second unit in each direction, so it covers rows 3-4 and
                // columns 3-4. The fixed row and column plus the first unit take rows and columns
                // 0 to 2.
                manager.SetUnitData(data, 1, 1);

                // Hours spans the unit's right column, so its rounded value appears in both rows 3
                // and 4 of column 4. Note sits below Shift in column 3.
                Assert.Equal("7.46", grid.GetData(3, 4));
                Assert.Equal("7.46", grid.GetData(4, 4));
                Assert.Equal("Probe", grid.GetData(4, 3));
                // The image is right-aligned in its own cell only, not in every cell of the normal style.
                Assert.Equal(ImageAlignEnum.RightCenter, grid.GetCellRange(3, 3).Style.ImageAlign);
                Assert.Equal(ImageAlignEnum.LeftCenter, grid.Styles.Normal.ImageAlign);
                // GetGridUnit maps a grid cell back to its unit. The unit carries the very data
                // object that was set, and its relative row and column locate the cell layout,
                // here Hours.
                GridUnit unit = manager.GetGridUnit(4, 4);
                Assert.Same(data, unit.Data);
                Assert.Equal(1, unit.Coordinates.DataColumn);
                Assert.Equal("Hours", unit.Layout.GetCellLayout(unit.Coordinates.RelativeColumn, unit.Coordinates.RelativeRow).Name);
                // The values 1, 6, 1 and 4 match the first and last data column (1 and 6) and the
                // first and last data row (1 and 4), that is, the grid without its fixed row and
                // column.
                Assert.Equal(new GridSelection(1, 6, 1, 4), manager.GetGridCoordinates(GridUnitType.Cells));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void PeriodPickerReportsTheChosenPeriod()
        {
            var picker = new PeriodPicker();
            var year = new Zeitraum(new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)) { Caption = "2026" };
            var spring = new Zeitraum(new DateTime(2026, 3, 1), new DateTime(2026, 5, 31)) { Caption = "Frühjahr" };
            // Predefined periods carry captions. A value whose start and end equal one of them is
            // reported as that entry and takes its caption.
            picker.Periods = new List<Zeitraum> { year, spring };
            var reported = new List<Zeitraum>();
            // Every change of Value is recorded here, so reported.Last() is the period raised by
            // the latest assignment.
            picker.PeriodChanged += (s, e) => reported.Add(e.Period);

            picker.Value = new Zeitraum(new DateTime(2026, 3, 1), new DateTime(2026, 5, 31));

            Assert.Equal(spring, reported.Last());
            Assert.Equal("Frühjahr", picker.Value.Caption);

            // A period of its own is no predefined one.
            picker.Value = new Zeitraum(new DateTime(2026, 3, 2), new DateTime(2026, 3, 9));
            // A range matching no predefined period keeps a null caption but is still reported
            // with its own start.
            Assert.Null(picker.Value.Caption);
            Assert.Equal(new DateTime(2026, 3, 2), reported.Last().Start);
        }

        [Fact]
        public void YearViewDrawsAnEmptyGridOnceItsCalendarIsTakenAway()
        {
            // The size gives the inner grid a nonzero width and height; a bitmap needs both to be
            // created for the drawing step below.
            var view = new Jalbeno.Framework.Forms.YearView.ctrl_YearView { Size = new System.Drawing.Size(800, 600) };
            var grid = Field<C1FlexGrid>(view, "fg");
            // A twelve-month calendar gives one grid column per month.
            view.Calender = new Jalbeno.Framework.Matrix.CalendarMatrix(new PeriodMonth(new YearMonth(2026, 1), 12));
            Assert.Equal(12, grid.Cols.Count);

            view.Calender = null;

            Assert.Equal(0, grid.Cols.Count);
            // Painting the emptied grid must run without an exception; the test has no other
            // assertion on the drawing.
            using (var bitmap = new System.Drawing.Bitmap(grid.Width, grid.Height))
                grid.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
        }

        [Fact]
        public void DigitTextBoxRejectsKeysThatAreNoDigits()
        {
            var box = new DigitTextBox();
            var rejected = new List<Keys>();
            // Each key the box refuses raises KeyRejected, so the list records the refused keys in
            // order.
            box.KeyRejected += (s, e) => rejected.Add(e.Key);

            var letter = new KeyEventArgs(Keys.A);
            // OnKeyDown is protected, so it is called through reflection on DigitTextBox. The
            // letter is refused and has its key press suppressed, while the digit passes
            // untouched.
            Call(box, typeof(DigitTextBox), "OnKeyDown", letter);
            var digit = new KeyEventArgs(Keys.D7);
            Call(box, typeof(DigitTextBox), "OnKeyDown", digit);

            Assert.Equal(new[] { Keys.A }, rejected.ToArray());
            Assert.True(letter.SuppressKeyPress);
            Assert.False(digit.SuppressKeyPress);
        }

        [Fact]
        public void CtrlDoubleListMovesTheSelectedItemsToTheTarget()
        {
            var list = new ctrlDoubleList();
            // Items are shown through the display selector, so the list box shows upper case while
            // GetSourceItems and GetTargetItems return the original lower-case objects.
            list.SetSourceItems(new[] { "a", "b", "c" }, s => s.ToUpper());
            var source = Field<ListBox>(list, "lstSource");
            Assert.Equal("B", source.Items[1].ToString());

            source.SelectedIndex = 1;
            // The add button moves the selected item from the source list to the target list; the
            // remaining source items keep their order.
            Field<Button>(list, "btnAdd").PerformClick();

            Assert.Equal(new[] { "b" }, list.GetTargetItems<string>().ToArray());
            Assert.Equal(new[] { "a", "c" }, list.GetSourceItems<string>().ToArray());
        }

        [Fact]
        public void ConfirmationDialogEnablesOKOnlyForTheConfirmationWord()
        {
            // The dialog's constructor and its ConfirmationWord property are not public, so both
            // are reached through reflection. The form is shown so that its controls exist and
            // react to text changes.
            var dialog = (Form)Activator.CreateInstance(typeof(ConfirmationDialog), true);
            typeof(ConfirmationDialog).GetProperty("ConfirmationWord", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, "löschen");
            dialog.Show();
            try
            {
                var ok = Field<Button>(dialog, "btnOK");
                var text = Field<TextBox>(dialog, "txtConfirmation");
                // The label shows the word in upper case. OK stays disabled for a prefix and turns
                // on only once the whole word is typed.
                Assert.Contains("LÖSCHEN", Field<Label>(dialog, "lblConfirmation").Text);

                text.Text = "LÖSCH";
                Assert.False(ok.Enabled);
                text.Text = "LÖSCHEN";
                Assert.True(ok.Enabled);
            }
            finally
            {
                dialog.Close();
            }
            // The static Show refuses an empty confirmation word with an ArgumentException.
            Assert.Throws<ArgumentException>(() => ConfirmationDialog.Show("Titel", "Text", string.Empty));
        }

        [Fact]
        public void C1RendererFactoryTurnsATsDocumentIntoAPrintDocument()
        {
            var doc = new TsDocument();
            // [Page] and [Pages] in the footer are filled per page, so the text view shows "Seite
            // 1 von 2" and "Seite 2 von 2".
            doc.Footer.Middle.Add(new TextElement(doc, "Seite [Page] von [Pages]"));
            doc.Elements.Add(new TextElement(doc, "Dienstplan"));
            // One header row is set so the rendered table repeats it on every page; the assertion
            // on RowGroups checks this.
            var table = new TableElement(doc, 2) { HeaderRowCount = 1 };
            table.AddNewRows(2);
            table.Rows[0].Cells[0].Value = "Name";
            table.Rows[0].Cells[1].Value = "Dienst";
            table.Rows[1].Cells[0].Value = "Meier";
            table.Rows[1].Cells[1].Value = "Probe";
            doc.Elements.Add(table);
            // The page break splits the document, so the final text lands on the second of exactly
            // two pages.
            doc.Elements.Add(new PageBreakElement(doc));
            doc.Elements.Add(new TextElement(doc, "Ende"));

            var print = new C1PrintDocument();
            doc.RenderDocument(new C1RendererFactory(print));
            // frmPrintView writes the page text into its txtPages box, with table cells separated
            // by tabs, which lets the test assert on plain text.
            var view = new frmPrintView { Document = print };
            string text = Field<TextBox>(view, "txtPages").Text;

            Assert.Equal(2, print.Pages.Count);
            Assert.Contains("Dienstplan", text);
            Assert.Contains("Meier\tProbe", text);
            Assert.Contains("Seite 1 von 2", text);
            Assert.Contains("Seite 2 von 2", text);
            // Objects[1] is the table, because the title text is the first object on the first
            // page.
            var rendered = (RenderTable)print.Pages[0].Objects[1];
            Assert.Equal(TableHeaderEnum.Repeat, rendered.RowGroups[0, 1].Header);
            Assert.Equal("Ende", print.Pages[1].Objects.Last().Text);
        }

        [Fact]
        public void GridLookupEditExtendedStepsThroughTheRecords()
        {
            var edit = new GridLookupEditExtended();
            edit.Properties.DataSource = new[] { new Item(1, "Oper"), new Item(2, "Ballett"), new Item(3, "Konzert") };
            edit.Properties.ValueMember = "Id";
            edit.Properties.DisplayMember = "Name";
            // The value member is Id, so EditValue holds the record's Id and Text shows its Name.
            edit.EditValue = 2;

            // Down steps to the next record in data-source order. On the last record it leaves the
            // value unchanged.
            Call(edit, typeof(GridLookupEditExtended), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Down));
            Assert.Equal(3, edit.EditValue);
            Assert.Equal("Konzert", edit.Text);
            // Past the last record the value stays.
            Call(edit, typeof(GridLookupEditExtended), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Down));
            Assert.Equal(3, edit.EditValue);
            // A wheel delta of +120 is one notch up and steps back one record, from 3 to 2.
            Call(edit, typeof(GridLookupEditExtended), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(2, edit.EditValue);
        }

        /// <summary>
        /// A plain record used as the lookup's data source; the editor reads its Id and Name
        /// properties by the member names set in the test.
        /// </summary>
        public class Item
        {
            public Item(int id, string name)
            {
                Id = id;
                Name = name;
            }

            public int Id { get; private set; }
            public string Name { get; private set; }
        }

        [Fact]
        public void PointInTimePickerHasNoTypeBeforeAUnitIsChosen()
        {
            Assert.Null(new PointInTimePicker().PointInTimeType);
        }

        [Fact]
        public void PeriodMaskToolsCompletesATypedTimeSpan()
        {
            // The key just typed is passed together with the text before and after it. After two
            // digits, a third is moved behind a colon, so "123" becomes "12:3".
            var text = PeriodMaskTools.GetNewText(new TextSettings { Text = "123", OldText = "12", SelectionStart = 3 }, Keys.D3, false);
            Assert.Equal("12:3", text.Text);

            // Once a full time "12:30" is typed, the next digit starts the second time after a
            // dash and is padded to two places, so 6 becomes "-06".
            text = PeriodMaskTools.GetNewText(new TextSettings { Text = "12:306", OldText = "12:30", SelectionStart = 6 }, Keys.D6, false);
            Assert.Equal("12:30-06", text.Text);
        }
    }
}
