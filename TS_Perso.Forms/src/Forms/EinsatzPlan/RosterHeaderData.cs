/*
 * Bundles the values for one header item: an activity, its department information, a row object, a
 * stage row index, and display parts made of text, icons, a change note and task information. The
 * constructor sets everything. Afterwards the activity, row data, stage row and task information
 * stay fixed, while the content, icons, change note and department information can be replaced
 * through setters.
 */
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public class RosterHeaderData
    {
        #region Variables
        [CanBeNull] private readonly ts_DataAuff m_activity;
        [NotNull] private readonly Jalbeno.Perso.EinsatzPlan.SpielplanZeile m_data;
        private readonly int m_stageRow;
        [CanBeNull] private string m_content;
        [CanBeNull] private IEnumerable<Image> m_icons;
        [CanBeNull] private string m_changeNote;
        /// <summary>
        /// Holds the caller's sequence by reference, so later changes to that collection remain
        /// visible through TaskInformations.
        /// </summary>
        [CanBeNull] private readonly IEnumerable<ITaskInformation> m_taskInformations;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores each argument as given, without null checks, so callers must pass a non-null data
        /// row to keep the NotNull promise of Data.
        /// </summary>
        public RosterHeaderData([CanBeNull] ts_DataAuff activity, 
                                [CanBeNull] ts_DataAuffDienstplanArten activityDepartmentInformation, 
                                [NotNull] Jalbeno.Perso.EinsatzPlan.SpielplanZeile data, 
                                int stageRow,
                                [CanBeNull] string content,
                                [CanBeNull] IEnumerable<Image> icons,
                                [CanBeNull] string changeNote,
                                [CanBeNull] IEnumerable<ITaskInformation> taskInformations)
        {
            m_activity = activity;
            // Department information is an auto-property rather than a readonly field, so unlike
            // Activity it can be replaced after construction.
            ActivityDepartmentInformation = activityDepartmentInformation;
            m_data = data;
            m_stageRow = stageRow;
            m_content = content;
            m_icons = icons;
            m_changeNote = changeNote;
            m_taskInformations = taskInformations;
        }
        #endregion

        #region Properties
        [CanBeNull]
        public ts_DataAuff Activity { get { return m_activity; } }
        [CanBeNull]
        public ts_DataAuffDienstplanArten ActivityDepartmentInformation { get; set; }
        [NotNull]
        public Jalbeno.Perso.EinsatzPlan.SpielplanZeile Data { get { return m_data; } }
        public int StageRow { get { return m_stageRow; } }

        /// <summary>
        /// Content, Icons and ChangeNote have setters, so the display parts can be updated after
        /// construction; the identifying values above cannot.
        /// </summary>
        [CanBeNull]
        public string Content { get { return m_content; } set { m_content = value; } }
        [CanBeNull]
        public IEnumerable<Image> Icons { get { return m_icons; } set { m_icons = value; } }
        [CanBeNull]
        public string ChangeNote { get { return m_changeNote; } set { m_changeNote = value; } }
        [CanBeNull]
        public IEnumerable<ITaskInformation> TaskInformations { get { return m_taskInformations; } }
        #endregion
    }
}
