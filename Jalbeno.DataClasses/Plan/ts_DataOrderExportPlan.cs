using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// An order export plan: a row of the table Plan (name, remark; no export profile) with its row of the
    /// table OrderExportPlan (the plan generator configuration type and the settings as XML) and the
    /// plan's columns with their layouts.
    /// </summary>
    public class ts_DataOrderExportPlan : ts_DataPlan
    {
        internal new const string SelectSql = "SELECT t.PlanID, t.PlanExportID, t.Bezeichnung, t.Bemerkung, t.Von, t.Bis, t.OwnerId, o.PlanGeneratorConfigurationType, o.PlanSettings, " +
                                              "t.LastModified, t.UserModified FROM Plan t JOIN OrderExportPlan o ON o.PlanID = t.PlanID";

        /// <summary>The configuration of the plans of order exports.</summary>
        public const string OrderExportConfigurationType = "Jalbeno.Order.Export.OrderExportPlanGeneratorConfiguration, TS_Order";

        internal ts_DataOrderExportPlan(TsDBA connection) : base(connection)
        {
            Bezeichnung = string.Empty;
            Bemerkung = string.Empty;
            PlanGeneratorConfigurationType = OrderExportConfigurationType;
            PlanSettings = new OrderExportPlanSettings();
        }

        internal ts_DataOrderExportPlan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PlanGeneratorConfigurationType = Field<string>(record, 7);
            string settings = Field<string>(record, 8);
            PlanSettings = string.IsNullOrEmpty(settings)
                ? new OrderExportPlanSettings()
                : (OrderExportPlanSettings)new XmlSerializer(typeof(OrderExportPlanSettings)).Deserialize(new StringReader(settings));
        }

        /// <summary>The assembly-qualified type of the plan generator configuration of the plan.</summary>
        public string PlanGeneratorConfigurationType { get; set; }

        public OrderExportPlanSettings PlanSettings { get; set; }

        /// <summary>The columns of the plan, in their order.</summary>
        public IList<ts_DataPlanSpalte> PlanCols
        {
            get { return new ts_DataPlanSpalte_C(Connection, this); }
        }

        public new void Save()
        {
            string message;
            Save(out message);
        }

        /// <summary>Writes the plan row and its settings; false with the error message when the database refuses.</summary>
        public new bool Save(out string message)
        {
            bool isNew = PlanID == 0;
            if (!base.Save(out message))
            {
                return false;
            }
            StringWriter settings = new StringWriter();
            new XmlSerializer(typeof(OrderExportPlanSettings)).Serialize(settings, PlanSettings);
            Connection.ExecuteNonQuery(isNew
                ? "INSERT INTO OrderExportPlan (PlanGeneratorConfigurationType, PlanSettings, PlanID) VALUES (@p0, @p1, @p2)"
                : "UPDATE OrderExportPlan SET PlanGeneratorConfigurationType = @p0, PlanSettings = @p1 WHERE PlanID = @p2",
                PlanGeneratorConfigurationType, settings.ToString(), PlanID);
            message = string.Empty;
            return true;
        }

        /// <summary>Deletes the plan with its settings, columns and their layouts.</summary>
        public new void Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM OrderExportPlan WHERE PlanID = @p0", PlanID);
            base.Delete();
        }

        public override string ToString()
        {
            return Bezeichnung;
        }
    }
}
