/*
 * Carries the copy job's source and target entry types, its departments and its day window;
 * Validate reports whether these values can be used.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Jobs
{
    public class CopyDutiesJobParameters
    {
        public ts_DataDienstplanEintragArt Source
        {
            get; set;
        }

        public ts_DataDienstplanEintragArt Target
        {
            get; set;
        }

        public List<ts_DataDienstplanArten> Departments
        {
            get; set;
        }

        public int MaxDaysCount
        {
            get; set;
        }

        public bool Validate()
        {
            if (Source == null)
                return false;

            if (Target == null)
                return false;

            // Source and target must differ, as judged by == on the entry type.
            if (Source == Target)
                return false;

            if (Departments == null || Departments.Count == 0)
                return false;

            // MaxDaysCount must be at least 1, because CopyDuties uses it to compute the start of
            // the copy window.
            if (MaxDaysCount <= 0)
                return false;

            return true;
        }
    }
}
