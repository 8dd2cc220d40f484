// Stand-in for C1.C1Preview.C1PrintDocument (ComponentOne C1Preview, not served): a document built
// by rendering blocks between StartDoc and EndDoc; Generate lays the blocks out on pages by their
// measured heights, a new page starting also at each forced page break.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace C1.C1Preview
{
    public partial class C1PrintDocument : IDisposable
    {
        // The body: each rendered block with the number of forced page breaks before it.
        private readonly List<KeyValuePair<int, RenderObject>> body = new List<KeyValuePair<int, RenderObject>>();
        private readonly List<Page> pages = new List<Page>();
        private int pendingBreaks;
        // The height in points the objects on the last page take.
        private float filled;

        public UnitTypeEnum DefaultUnit { get; set; } = UnitTypeEnum.Inch;
        public PageLayout PageLayout { get; set; } = new PageLayout();

        /// <summary>The objects of the document, laid out after those of RenderBlock.</summary>
        public RenderArea Body { get; } = new RenderArea();
        public bool AllowNonReflowableDocs { get; set; }
        private bool IsGenerating { get; set; }
        public ReadOnlyCollection<Page> Pages => pages.AsReadOnly();

        /// <summary>The default style of the document's objects.</summary>
        public Style Style { get; } = new Style { Font = new System.Drawing.Font("Arial", 10f) };

        public PageLayouts PageLayouts => new PageLayouts(this);

        /// <summary>Generating while the document is being built, else Ready.</summary>
        public BusyStateEnum BusyState => IsGenerating ? BusyStateEnum.Generating : BusyStateEnum.Ready;

        public event EventHandler BusyStateChanged;

        /// <summary>Drops the document's content.</summary>
        public void Clear()
        {
            body.Clear();
            pages.Clear();
            Body.Children.Clear();
        }

        /// <summary>Starts a new document: the body built before is dropped.</summary>
        public void StartDoc()
        {
            if (IsGenerating)
                throw new InvalidOperationException("StartDoc: the document is already being built.");
            body.Clear();
            pages.Clear();
            pendingBreaks = 0;
            IsGenerating = true;
        }

        public void RenderBlock(RenderObject ro)
        {
            if (ro == null)
                throw new ArgumentNullException(nameof(ro));
            if (!IsGenerating)
                throw new InvalidOperationException("RenderBlock: StartDoc was not called.");
            body.Add(new KeyValuePair<int, RenderObject>(pendingBreaks, ro));
            pendingBreaks = 0;
        }

        /// <summary>Forces a page break; a document with forced breaks cannot be reflowed.</summary>
        public void NewPage()
        {
            if (!IsGenerating)
                throw new InvalidOperationException("NewPage: StartDoc was not called.");
            if (!AllowNonReflowableDocs)
                throw new InvalidOperationException("NewPage needs AllowNonReflowableDocs.");
            pendingBreaks++;
        }

        public void EndDoc()
        {
            if (!IsGenerating)
                throw new InvalidOperationException("EndDoc: StartDoc was not called.");
            IsGenerating = false;
            Generate();
            BusyStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Lays the body out on pages, each with the layout's header and footer: the objects flow onto as many pages as their measured
        /// heights need within the margins, a new page starting also at each forced page break (before an object with BreakBefore, after one with BreakAfter).</summary>
        public void Generate()
        {
            if (IsGenerating)
                return;
            pages.Clear();
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.PageUnit = GraphicsUnit.Point;
                RectangleF bounds = PageLayout.PageSettings.Bounds(72);
                Func<RenderObject, float> height = o => o == null ? 0 : PageText.Lines(o, Style.Font, 0, bounds.Width).Sum(line => PageText.Height(g, line, 1));
                float pageHeight = bounds.Height - height(PageLayout.PageHeader) - height(PageLayout.PageFooter);
                AddPage();
                foreach (var block in body)
                {
                    for (int i = 0; i < block.Key; i++)
                        AddPage();
                    Flow(block.Value, height, pageHeight);
                }
                for (int i = 0; i < pendingBreaks; i++)
                    AddPage();
                bool breakAfter = false;
                foreach (RenderObject child in Body.Children)
                {
                    Page last = pages[pages.Count - 1];
                    if ((child.BreakBefore == BreakEnum.Page || breakAfter) && last.Objects.Count > 0)
                        AddPage();
                    Flow(child, height, pageHeight);
                    breakAfter = child.BreakAfter == BreakEnum.Page;
                }
            }
        }

        /// <summary>Puts the object on the last page, on a new one where it does not fit below what the page holds; a table parts between its
        /// rows, each row kept whole (a KeepWhole group of rows too where it fits on a page), the rows of its header groups repeated on top of each further page.</summary>
        private void Flow(RenderObject ro, Func<RenderObject, float> height, float pageHeight)
        {
            RenderTable table = ro as RenderTable;
            if (table == null)
            {
                float objectHeight = height(ro);
                if (filled + objectHeight > pageHeight && pages[pages.Count - 1].Objects.Count > 0)
                    AddPage();
                pages[pages.Count - 1].Objects.Add(ro);
                filled += objectHeight;
                return;
            }
            List<int> header = table.RowGroups.Where(g => g.Header != TableHeaderEnum.None).SelectMany(g => Enumerable.Range(g.StartIndex, g.Count)).ToList();
            var part = new TablePart(table, new int[0]);
            bool split = false;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                float rowHeight = height(new TablePart(table, new[] { r }));
                TableVectorGroup whole = table.RowGroups.FirstOrDefault(g => g.StartIndex == r && g.SplitBehavior == SplitBehaviorEnum.KeepWhole);
                float need = whole != null && height(new TablePart(table, header.Where(h => h < r).Concat(Enumerable.Range(r, whole.Count)))) <= pageHeight
                    ? height(new TablePart(table, Enumerable.Range(r, whole.Count))) : rowHeight;
                if (filled + need > pageHeight && (part.Rows.Except(header).Any() || pages[pages.Count - 1].Objects.Count > 0))
                {
                    if (part.Rows.Except(header).Any())
                        pages[pages.Count - 1].Objects.Add(part);
                    AddPage();
                    part = new TablePart(table, header.Where(h => h < r));
                    filled = height(part);
                    split = true;
                }
                part.Rows.Add(r);
                filled += rowHeight;
            }
            pages[pages.Count - 1].Objects.Add(split ? part : ro);
        }

        private void AddPage()
        {
            pages.Add(new Page(pages.Count + 1, PageLayout.PageHeader, PageLayout.PageFooter));
            filled = 0;
        }

        public void Dispose()
        {
            body.Clear();
            pages.Clear();
        }
    }
}
