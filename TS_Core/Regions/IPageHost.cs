using System;
using System.Collections.Generic;

namespace Jalbeno.Core.Regions
{
    /// <summary>Shows the pages of a paged view, one at a time.</summary>
    public interface IPageHost
    {
        IEnumerable<IPage> Pages { get; }

        IPage SelectedPage { get; }

        event EventHandler SelectedPageChanged;

        void AddPage(IPage page);
    }
}
