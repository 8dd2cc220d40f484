using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Orchester.Management;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Kontakt.PersonJobTests;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The orchestra (026) in the started program, licensed for the orchestra; keys 852000-852999.</summary>
    [Collection(ProgramStart.Collection)]
    public class OrchesterTests
    {
        /// <summary>Starts the program for the orchestra and puts a resource type of instruments, a violin and a person into the database.</summary>
        private static TsDBA Start()
        {
            ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Orchester, JalbenoProduct.TS_Orchester });
            TsDBA db = ts_evt.aktConnection;
            db.ExecuteNonQuery("DELETE FROM ResourceObject WHERE PersNr BETWEEN 852000 AND 852999");
            foreach (string tableKey in new[] { "Resource:ResourceId", "ResourceType:ResourceTypeId", "Personal:PersNr" })
                db.ExecuteNonQuery("DELETE FROM " + tableKey.Split(':')[0] + " WHERE " + tableKey.Split(':')[1] + " BETWEEN 852000 AND 852999");
            db.ExecuteNonQuery("INSERT INTO ResourceType (ResourceTypeId, Name, Category) VALUES (852001, 'Strings', @p0)", (int)ResourceTypeCategory.Instrument);
            db.ExecuteNonQuery("INSERT INTO Resource (ResourceId, Name, ResourceTypeId) VALUES (852001, 'Violin', 852001)");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (852001, 'Aida', 'Verdi', 'Verdi, Aida')");
            ts_evt.BasicCache.Clear();
            return db;
        }

        [Fact]
        public void OrchestraSettingsPageSavesTheSetting()
        {
            ProgramStart.InProgramDomain(() =>
            {
                Start();
                var settings = Dependency.Resolve<ISettingsService>();
                bool before = (settings.GetGlobalSetting<OrchestraSettings>() ?? new OrchestraSettings()).ShowInstrumentsOfUsersContractsOnly;
                var page = Dependency.Resolve<IOptionsPage>("OrchestraSettings");
                page.LoadSettings();
                ((Control)page.OptionsControl).Controls.Find("chkShowInstrumentsOfUsersContractsOnly", true).OfType<CheckBox>().Single().Checked = !before;
                page.SaveSettings();
                Assert.Equal(!before, settings.GetGlobalSetting<OrchestraSettings>().ShowInstrumentsOfUsersContractsOnly);
                settings.SetGlobalSetting(new OrchestraSettings { ShowInstrumentsOfUsersContractsOnly = before });
            });
        }

        [Fact]
        public void InstrumentAddedOnThePersonTabIsSaved()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                TsDBA db = Start();
                var tab = (Control)Dependency.Resolve<IPersonTabControl>(typeof(Jalbeno.Orchester.Forms.ctrlPersonResources).FullName);
                new Form { Controls = { tab } }.Show();
                ((IPersonTabControl)tab).Person = new ts_DataPersonal_C(db, 852001).Single();
                var grid = Find<ctrlDataClassGrid>(tab, "g");
                grid.AddNew();
                var instrument = (ts_DataInstrumentResourceObject)grid.Current;
                instrument.Resource = ts_evt.BasicCache.GetData_C<ts_DataInstrumentResource_C>(ts_BasicData.Instruments).Single(r => r.ResourceId == 852001);
                instrument.Name = "Stradivari";
                instrument.ResourceValue = 1500000;
                ((IPersonTabControl)tab).Save();
                var saved = new ts_DataInstrumentResourceObject_C(db, 852001).Single();
                Assert.Equal("Violin Stradivari 1500000 Verdi", string.Join(" ", saved.Resource.Name, saved.Name, saved.ResourceValue, saved.Person.Nachname));
            }));
        }
    }
}
