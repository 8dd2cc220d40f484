/*
 * Describes one column of a roster, either an activity or a period without an activity, by its
 * caption and its font style and colours. The constructor builds both values, and the properties
 * only expose them afterwards.
 */
using System.Collections.Generic;
using Jalbeno.Core;
using Jalbeno.Core.SUPA;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using System;
using Jalbeno.Framework.Annotations;


namespace Jalbeno.Chor {
    public class ActivityOrPeriodCol {
        private readonly Zeitraum m_period;
        private readonly ts_DataAuff m_activity;
        private readonly string m_caption;
        public ActivityOrPeriodCol(
            Zeitraum period, 
            [CanBeNull] ts_DataAuff activity, 
            [CanBeNull] IEnumerable<ts_DataPersStatus> kollFree,
            [NotNull] ts_DataDienstplanArten department,
            IColorService colorService, 
            string activityTimes = null) {
            m_period = period;
            m_activity = activity;
            if (activity != null) {
                // The given times, when present, begin the caption.
                if (activityTimes != null) {
                    m_caption = activityTimes;
                }
                // Passing false as the second argument may yield null, which the caption and style
                // code both handle.
                var departmentInfo = activity.GetOrAddDepartmendDetails(department, false);

                // The first line holds the times, the activity type's short name, the value of
                // ProbenNr() and the stage's short name in brackets. The second line holds the
                // title, upper-cased for public activity types. The free-staff list and, when
                // department details exist, their note follow via Add with a line break.
                m_caption = (m_caption.AddWithSpace(activity.AuffTyp.ShortPrintName).AddWithSpace(activity.ProbenNr())) + " (" +
                            activity.Buehne.ShortName + ")" + "\n"
                            +
                            (activity.AuffTyp.IsPublic ? activity.Titel.ToUpper() : activity.Titel).
                                Add(kollFree.JoinToString(",", n=> n.Suchname + " " + n.StatusBez),"\n")
                                .Add(departmentInfo == null ? string.Empty : departmentInfo.Note, "\n");
                FontStyleAndColor = GetActivityStyle(activity, departmentInfo, colorService, department.ShowProductionColor);
                // Returns early so that the free-period caption below does not overwrite the
                // activity caption.
                return;
            }
           // A free-period column has no activity, so its caption is only the list of free staff
           // in the plain style (the print formats every column's caption by it).
           m_caption = kollFree.JoinToString(",", n=> n.Suchname + " " + n.StatusBez);
           FontStyleAndColor = new FontStyleAndColor();
        }

        /// <summary>
        /// The font style always comes from the activity status and public flag. Colours are taken,
        /// in order, from the department details if they are non-empty. Otherwise, with
        /// useProductionColor set, they come from the activity's colours, falling back to its title
        /// colours. Without the flag, they come from the colour service for the activity type.
        /// </summary>
        private FontStyleAndColor GetActivityStyle([NotNull] ts_DataAuff activity, [CanBeNull] ts_DataAuffDienstplanArten departmentInfo, 
            IColorService colorService, bool useProductionColor) {
            var caption = new FontStyleAndColor {
                FontStyle = AppointmentService.GetFontStyleFromStatus(activity.AppStatus, activity.AuffTyp.IsPublic)
            };
            if (departmentInfo != null) {
                var colors = departmentInfo.Colors;
                if (!colors.IsEmpty) {
                    caption.Colors = departmentInfo.Colors; 
                    return caption;
                }
            }
            if (useProductionColor) {
                caption.Colors = activity.Colors;
                if (caption.Colors.IsEmpty) {
                    caption.Colors = activity.ColorsTitle;
                }
            } else {
                caption.Colors = colorService.GetActivityColors(activity.AuffTyp);
            }
            return caption;
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public FontStyleAndColor FontStyleAndColor { get; private set; }

        public string Caption {
            get { return m_caption; }
        }

        public ts_DataAuff Activity {get { return m_activity; }}

        public Zeitraum Period {
            get { return m_period; }
        }


    }
}
