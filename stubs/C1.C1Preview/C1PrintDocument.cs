// Stand-in for C1.C1Preview.C1PrintDocument (ComponentOne C1Preview, not served): a document built
// by rendering blocks between StartDoc and EndDoc; Generate lays the blocks out on pages, a new
// page starting at each forced page break.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace C1.C1Preview
{
    public partial class C1PrintDocument : IDisposable
    {
        // The body: each rendered block with the number of forced page breaks before it.
        private readonly List<KeyValuePair<int, RenderObject>> body = new List<KeyValuePair<int, RenderObject>>();
        private readonly List<Page> pages = new List<Page>();
        private int pendingBreaks;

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

        /// <summary>Lays the body out on pages, each with the layout's header and footer.</summary>
        public void Generate()
        {
            if (IsGenerating)
                return;
            pages.Clear();
            AddPage();
            foreach (var block in body)
            {
                for (int i = 0; i < block.Key; i++)
                    AddPage();
                pages[pages.Count - 1].Objects.Add(block.Value);
            }
            for (int i = 0; i < pendingBreaks; i++)
                AddPage();
            foreach (RenderObject child in Body.Children)
            {
                Page last = pages[pages.Count - 1];
                if (child.BreakBefore == BreakEnum.Page && last.Objects.Count > 0)
                    AddPage();
                pages[pages.Count - 1].Objects.Add(child);
            }
        }

        private void AddPage()
        {
            pages.Add(new Page(pages.Count + 1, PageLayout.PageHeader, PageLayout.PageFooter));
        }

        public void Dispose()
        {
            body.Clear();
            pages.Clear();
        }
    }
}
