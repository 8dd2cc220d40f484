/*
 * Builds and edits a staffing-requirement grid. Its rows are the productions of one season,
 * without joker or empty ones, and its columns pair each given activity type with each group of
 * the department. The manager loads productions, groups, countdown records and staffing records
 * from the active connection and hands them to the matrix, which files each existing staffing
 * record under its production and column. Reads go through the matrix and give zero for empty
 * cells. Writes create a staffing record on first use, plus a countdown record for activity types
 * other than number 0, then save it and store it back in the matrix so later reads find it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Perso.BedarfsPlan
{
    public class PersonalBedarfsManager
    {
        private readonly PersonalBedarfsMatrix bs;
        /// <summary>
        /// Countdown records loaded for these productions and activity types; SetValue appends the
        /// ones it creates, so a second write for the same production and type reuses them instead
        /// of saving another.
        /// </summary>
        private readonly IList<ts_DataCountDown> m_cd;
        private readonly ts_DataBesetzungStd_C b_C;
        private readonly ts_DataDienstplanArten m_department;

        public PersonalBedarfsManager([NotNull] ts_DataSpielzeit season, [NotNull] ts_DataDienstplanArten department, [NotNull] ts_DataAuffTyp[] at)
        {
            Requires.NotNull(season, "season");
            Requires.NotNull(department, "department");
            Requires.NotNull(at, "at");

            m_department = department;

            var stuecke = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter
                                                                        {
                                                                             Season = season,
                                                                             WithJoker = false,
                                                                             WithEmpty = false
                                                                        }).ToArray();

            var ab = new ts_DataABGruppe_C(ts_evt.aktConnection, department).ToArray();
            m_cd = new ts_DataCountDown_C(ts_evt.aktConnection, stuecke, at).ToList();
            b_C = new ts_DataBesetzungStd_C(ts_evt.aktConnection, ts_Module.Dispo, stuecke, ab, m_cd.ToArray());

            var bes = b_C.ToArray();
            // Columns are ordered group first: with 2 groups and 3 types, columns 0–2 pair group 0
            // with each type and columns 3–5 pair group 1 with each type.
            var aufftAB = new AuffTypABGruppe[at.Length * ab.Length];

            var count = 0;
            for (var g = 0; g < ab.Length; ++g)
            {
                for (var i = 0; i < at.Length; ++i)
                {
                    aufftAB[count] = new AuffTypABGruppe(at[i], ab[g]);
                    count++;
                }
            }

            this.bs = new PersonalBedarfsMatrix(stuecke, aufftAB, bes);
        }

        public bool AllowEdit
        {
            get
            {
                // Editing is allowed when any of the current user's groups has write rights in the
                // disposition area and belongs to the same group as this department.
                return ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition
                                                    && n.HasWriteRight && n.Gruppe == m_department.Gruppe);
            }
        }

        public int GetValue(ts_DataStueck stueck, AuffTypABGruppe aufftAB)
        {
            var value = this.bs.GetValue(stueck, aufftAB);
            // A cell with no record reads as 0, so to callers a missing record and a saved zero
            // look the same.
            return value == null ? 0 : value.Anzahl;
        }

        /// <summary>
        /// Set the value
        /// </summary>
        /// <remarks>will create the object, if it does not exist.</remarks>
        /// <param name="stueck"></param>
        /// <param name="aufftAB"></param>
        /// <param name="group"></param>
        /// <param name="value"></param>
        public void SetValue(ts_DataStueck stueck, AuffTypABGruppe aufftAB, ts_DataGroup group, int value)
        {
            var msg = string.Empty;

            var besetzung = this.bs.GetValue(stueck, aufftAB);
            if (besetzung == null)
            {
                besetzung = b_C.GetNew();

                ts_DataCountDown cd = null;
                // Activity type number 0 gets no countdown, so the record keeps CountDown null; on
                // reload the matrix constructor files such records under the joker type.
                if (aufftAB.AuffTyp.AuffTNr != 0)
                {
                    cd = m_cd.FirstOrDefault(aaa => aaa.AuffTyp == aufftAB.AuffTyp && aaa.Stueck == stueck);
                    if (cd == null)
                    {
                        // The new countdown is saved before the staffing record points to it; if
                        // saving fails the method throws, and nothing is added to m_cd.
                        cd = new ts_DataCountDown_C(ts_evt.aktConnection, -1).GetNew();
                        cd.Stueck = stueck;
                        cd.AuffTyp = aufftAB.AuffTyp;
                        if (!cd.Save(out msg))
                        {
                            throw new InvalidOperationException(msg);
                        }
                        m_cd.Add(cd);
                    }
                }
                besetzung.CountDown = cd;

                besetzung.ABGruppe = aufftAB.ABGruppe;
                besetzung.Stueck = stueck;
                besetzung.OwnerGroup = group;
            }
            // For an existing record only the count changes; countdown, group, production and
            // owner are set only when the record is first created.
            besetzung.Anzahl = value;
            if (!besetzung.Save(out msg))
            {
                throw new InvalidOperationException(msg);
            }
            // Storing the saved record back means the next GetValue or SetValue for this cell
            // finds it instead of creating a duplicate.
            this.bs.SetValue(stueck, aufftAB, besetzung);
        }

        public ts_DataStueck[] Stuecke
        {
            get
            {
                return this.bs.Stuecke;
            }
        }

        public AuffTypABGruppe[] aufftAB
        {
            get
            {
                return this.bs.aufftAB;
            }
        }
    }

    public class PersonalBedarfsMatrix
    {
        private Matrixplan<ts_DataStueck, AuffTypABGruppe, ts_DataBesetzungStd> m_data;
        private ts_DataStueck[] m_stuecke;
        private AuffTypABGruppe[] m_aufftAB;

        public PersonalBedarfsMatrix(ts_DataStueck[] stuecke, AuffTypABGruppe[] aufftAB, ts_DataBesetzungStd[] bes)
        {
            this.m_aufftAB = aufftAB;
            // Productions are looked up by SNr; ToDictionary throws if two productions share one.
            var dic = stuecke.ToDictionary(p => p.SNr);
            this.m_data = new Matrixplan<ts_DataStueck, AuffTypABGruppe, ts_DataBesetzungStd>(stuecke, this.m_aufftAB);
            this.m_stuecke = stuecke;
            // The activity type with key 0 stands in for records that have no countdown or whose
            // countdown has no activity type.
            var joker = ts_evt.BasicCache.GetDataByPK<ts_DataAuffTyp>(ts_BasicData.ActivityCategory, 0);
            // Staffing records without a group have no column and are skipped.
            foreach (var b in bes.Where(n => n.ABGruppe != null))
            {
                ts_DataAuffTyp aufft;
                if (b.CountDownID == null || b.CountDown.AuffTyp == null)
                {
                    aufft = joker;
                }
                else
                {
                    aufft = b.CountDown.AuffTyp;
                }

                var cart = new AuffTypABGruppe(aufft, b.ABGruppe);
                ts_DataStueck stueck;
                // Records for productions outside the loaded set are dropped from the matrix.
                if (dic.TryGetValue(b.Snr, out stueck))
                {
                    this.m_data[stueck, cart] = b;
                }
            }
        }

        public int StueckeCount
        {
            get
            {
                return this.m_data.NumRows;
            }
        }

        public int AufftABCount
        {
            get
            {
                return this.m_data.NumColumns;
            }
        }

        public ts_DataBesetzungStd GetValue(ts_DataStueck stueck, AuffTypABGruppe aufftAB)
        {
            return this.m_data[stueck, aufftAB];
        }

        public void SetValue(ts_DataStueck stueck, AuffTypABGruppe aufftAB, ts_DataBesetzungStd value)
        {
            this.m_data[stueck, aufftAB] = value;
        }

        public ts_DataStueck[] Stuecke
        {
            get
            {
                return this.m_stuecke;
            }
        }

        public AuffTypABGruppe[] aufftAB
        {
            get
            {
                return this.m_aufftAB;
            }
        }
    }

}
