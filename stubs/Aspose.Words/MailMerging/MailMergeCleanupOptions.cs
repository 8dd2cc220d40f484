// Stand-in for Aspose.Words (not to be had): what a mail merge cleans up.
using System;

namespace Aspose.Words.MailMerging
{
    [Flags]
    public enum MailMergeCleanupOptions
    {
        None = 0,
        RemoveEmptyParagraphs = 1,
        RemoveUnusedRegions = 2,
        RemoveUnusedFields = 4,
        RemoveContainingFields = 8
    }
}
