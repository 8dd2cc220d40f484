/*
 * Manages one person's body measurements as a matrix with body measures as rows, dated
 * measurements as columns and measured values as cells. MeasureMatrix builds this matrix lazily
 * from the person's stored measurements and values and keeps it in m_matrix. HasMasureAt and
 * GetLastMeasurement read it, DeleteMeasurementData removes one cell in place, and
 * DeleteMeasurement discards the cache so the next access rebuilds it. CloneMeasurement saves a
 * new measurement and saves a copy of each value of the source. Save errors are shown through the
 * message service resolved at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Matrix;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Core;

namespace Jalbeno.Kontakt
{
    public class BodyMeasurementManager
    {
        private readonly ts_DataPersonal m_person;
        /// <summary>
        /// A null value means the matrix is built again on the next MeasureMatrix access.
        /// </summary>
        private Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> m_matrix;
        private readonly IMessageService m_messageService;

        public BodyMeasurementManager([NotNull] ts_DataPersonal person)
        {
            Requires.NotNull(person, "person");
            m_person = person;
            m_messageService = Core.InversionOfControl.Dependency.Resolve<IMessageService>();
        }

        public Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> MeasureMatrix
        {
            get
            {
                if (m_matrix == null)
                {
                    // The value -1 stands for "no gender". A measure with this GenderFilter
                    // applies to everyone. If IsMale is null, only measures with this filter pass,
                    // and each measure must also carry the module of the person's owner group.
                    var gender = (ts_DataBodyMeasure.tsGender)(-1);
                    if (m_person.DataAnrede.IsMale != null)
                        gender = (m_person.DataAnrede.IsMale == true)
                            ? ts_DataBodyMeasure.tsGender.Male
                            : ts_DataBodyMeasure.tsGender.Female;

                    IEnumerable<ts_DataBodyMeasure> availableMeasures =
                        ts_evt.BasicCache
                            .GetData_C<ts_DataBodyMeasure_C>(ts_BasicData.BodyMeasure).Where(
                                n =>
                                (n.GenderFilter == (ts_DataBodyMeasure.tsGender)(-1) || n.GenderFilter == gender)
                                    && n.Module.IsFlaggedWith(m_person.BesitzerGruppe.Modul)
                        );

                    var cache = new ts_DataBodyMeasurement_C(ts_evt.aktConnection, m_person);

                    var measurementDataCache = new ts_DataBodyMeasurementData_C(ts_evt.aktConnection, m_person);

                    // Measures that already have stored values are added even if they no longer
                    // pass the filter, so existing values stay visible.
                    var availableAndUsedBodyMeasures =
                        availableMeasures.Union(measurementDataCache.Select(n => n.BodyMeasure)).Distinct();

                    // An unknown gender falls into the else branch and uses the female sort order.
                    if (gender == ts_DataBodyMeasure.tsGender.Male)
                        availableAndUsedBodyMeasures = availableAndUsedBodyMeasures.OrderBy(n => n.SortMale);
                    else
                        availableAndUsedBodyMeasures = availableAndUsedBodyMeasures.OrderBy(n => n.SortFemale);


                    m_matrix = new Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement,
                        ts_DataBodyMeasurementData>(availableAndUsedBodyMeasures, cache);

                    foreach (var measureData in measurementDataCache)
                    {
                        m_matrix.TrySetData(measureData.BodyMeasure, measureData.BodyMeasurement, measureData);
                    }

                    // Each measurement column gets the person and its non-null cells as Data,
                    // which CloneMeasurement later copies from.
                    foreach (var m in m_matrix.ColumnKeys)
                    {
                        m.Person = m_person;
                        m.Data =
                            m_matrix.GetColumnData(m)
                                .Where(n => n != null).ToList();
                    }
                }
                return m_matrix;
            }
        }

        public bool HasMasureAt(DateTime date)
        {
            // Only the date part of MeasuredAt is compared, so a date argument with a time part
            // other than midnight never matches.
            return MeasureMatrix.ColumnKeys.Any(measure => measure.MeasuredAt.Date == date);
        }

        public ts_DataBodyMeasurement GetLastMeasurement()
        {
            // Returns the column with the latest MeasuredAt.
            var item = MeasureMatrix.ColumnKeys.MaxItem(n => n.MeasuredAt);
            
            return item;
        }

        [NotNull]
        public ts_DataBodyMeasurement GetNewMeasurement()
        {
            // The new measurement is only linked to the person here; calling Save is left to the
            // caller.
            ts_DataBodyMeasurement b =
                new ts_DataBodyMeasurement_C(ts_evt.aktConnection, -1).GetNew();
            b.Person = m_person;
            return b;
        }

        [NotNull]
        public ts_DataBodyMeasurementData GetNewMeasurementData()
        {
            ts_DataBodyMeasurementData b =
                new ts_DataBodyMeasurementData_C(ts_evt.aktConnection, -1).GetNew();
            return b;
        }

        /// <summary>
        /// Copies measure id, value and note onto new data linked to the target and saves it at
        /// once. If saving fails, a formatted error is shown and null is returned.
        /// </summary>
        private ts_DataBodyMeasurementData CopyMeasurementData(ts_DataBodyMeasurementData sourceMeasurement,
                                                              ts_DataBodyMeasurement targetMeasurement)
        {
            var m = GetNewMeasurementData();
            
            m.BodyMeasureId = sourceMeasurement.BodyMeasureId;
            m.BodyMeasurement = targetMeasurement;
            m.MeasuredValue = sourceMeasurement.MeasuredValue;
            m.Note = sourceMeasurement.Note;

            string sError;
            if (m.Save(out sError) == false)
            {
                m_messageService.ShowError(string.Format(Resources.BodyMeasurementManager_CopyMeasurementData_Error, sError));
                return null;
            }
            else
            {
                return m;
            }
        }

        /// <summary>
        /// The target is saved before its values are copied, because each copy refers to it. If
        /// this save fails, the error is shown and null is returned with nothing copied. A failed
        /// copy of a single value shows its error, and the loop goes on with the rest.
        /// </summary>
        public ts_DataBodyMeasurement CloneMeasurement(ts_DataBodyMeasurement sourceMeasurement, DateTime measuredAt)
        {
            var targetMeasurement = GetNewMeasurement();
            targetMeasurement.MeasuredAt = measuredAt;
            targetMeasurement.Note = sourceMeasurement.Note;

            string sError;
            bool saved = targetMeasurement.Save(out sError);
            if (saved == false)
            {
                m_messageService.ShowError(sError);
                return null;
            }
            foreach (var data in sourceMeasurement.Data)
            {
                CopyMeasurementData(data, targetMeasurement);
            }
            
            return targetMeasurement;
        }

        public void DeleteMeasurementData([NotNull] ts_DataBodyMeasurementData measurementData)
        {
            Requires.NotNull(measurementData, "measurementData");

            // The cell is taken out of the matrix first; if the stored record then can't be
            // deleted, an exception is thrown.
            MeasureMatrix.DeleteData(measurementData.BodyMeasure, measurementData.BodyMeasurement);
            if (measurementData.Delete() == false)
                throw new Exception(Resources.BodyMeasurementManager_DeleteFailed);
        }

        public void DeleteMeasurement([NotNull] ts_DataBodyMeasurement measurementData)
        {
            Requires.NotNull(measurementData, "measurementData");

            if (measurementData.Delete() == false)
                throw new Exception(Resources.BodyMeasurementManager_DeleteFailed);
            // Discarding the matrix makes the next MeasureMatrix access rebuild it without the
            // deleted column.
            m_matrix = null;
        }
    }
}
