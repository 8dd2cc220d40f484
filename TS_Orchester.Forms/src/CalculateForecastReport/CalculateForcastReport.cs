/*
 * Builds a forecast report document from the settings the user chooses in a lazily created
 * settings control. CreateDocument reads those settings. If no department is chosen, it shows an
 * information message and returns an empty document. Otherwise it passes Period and the settings
 * to the lazily created builder. The remaining members supply the report's caption, area and
 * calculated module, and allow free period selection.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Properties;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

#endregion

namespace Jalbeno.Orchester.Forms.CalculateForecastReport
{
   
   public class CalculateForcastReport : TSDocumentReportBase, ITSDocumentArtisticReport
   {
      /// <summary>
      /// Created on first access to Value, which happens through either SettingsControl or
      /// CreateDocument, so both share one control instance.
      /// </summary>
      private readonly Lazy<CalculateForcastReportControl> m_settingsControl;
      private readonly Lazy<CalculateForecastReporBuilder> m_builder;
      private readonly IMessageService m_messageService;

      public override string Caption
      {
         get { return Resources.CalculateForcastReport_Caption; }
      }

      public IList<Tuple<Zeitraum, string, ts_DataSpielzeit>> GetPeriod()
      {
         return null;
      }

      public string Area
      {
         get { return Resources.CalculateForcastReport_Area; }
      }

      /// <summary>
      /// Passed unchanged to the builder in CreateDocument; nothing here checks or sets it.
      /// </summary>
      public Zeitraum Period { get; set; }

      public bool AllowFreePeriodSelection
      {
         get { return true; }
      }

      public IList<ts_DataGroup> OwnerGroups { get; set; }

      public void OnSeasonChanged(ts_DataSpielzeit season)
      {
      }

      public IList<ts_Module> Module
      {
         // A new one-item list is built on each read.
         get { return new List<ts_Module> { ts_Module.Calculated }; }
      }

      public ts_DataUserGruppe.ts_Berechtigungsbereich? PermissionArea { get { return null; } }

      [NotNull]
      public override Control SettingsControl
      {
         get { return m_settingsControl.Value; }
      }

      public CalculateForcastReport(
         Lazy<CalculateForcastReportControl> settingsControl,
         Lazy<CalculateForecastReporBuilder> builder, 
         IMessageService messageService)
      {
         m_settingsControl = settingsControl;
         m_builder = builder;
         m_messageService = messageService;
      }

      #region Overrides

      protected override TsDocument CreateDocument()
      {
         var settings = m_settingsControl.Value.GetSettings();

         if (settings.Department == null)
         {
            m_messageService.ShowInformation(
               Resources.PerformanceListReport_NoDepartmentSelectedMessage);
            // Returns an empty document rather than null, so the caller still gets a document
            // after the message.
            return new TsDocument();
         }

         return m_builder.Value.GetDocument(Period, settings);
      }

      #endregion
   }

}
