/*
 * Builds CSV metadata in memory, saves it as XML with the framework's serialization helper, then
 * loads it back. The metadata has two files, an int column, an enum column made from a nested enum
 * for two cultures, a formatted date column, and a relation from one file to the other. The test
 * then checks that names, column order, the .NET type of a data type, the relation, and the enum's
 * values and localized names survive the round trip. A new directory under the temp path holds the
 * XML file. The finally block deletes it even when an assertion fails.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Tests.CsvMetaData
{
    public class CsvMetaDataTests
    {
        /// <summary>
        /// The explicit values 1 and 2 are what the enum data type keeps as its available values;
        /// after reading back they are checked as the strings "1" and "2".
        /// </summary>
        public enum Stage { Opera = 1, Ballet = 2 }

        [Fact]
        public void MetaDataXmlIsWrittenAndReadBack()
        {
            // With two cultures, each enum value gets one localized name per culture; after the
            // round trip these are expected under the neutral names "de" and "en", in this order.
            var cultures = new[] { new CultureInfo("de-DE"), new CultureInfo("en-US") };
            var meta = new Framework.Csv.MetaData.CsvMetaData
            {
                CsvFiles = new[]
                {
                    new CsvFile
                    {
                        Name = "Productions",
                        Columns = new[]
                        {
                            new CsvColumn { Name = "ProductionId", DataType = CsvDataType.Int },
                            new CsvColumn { Name = "Stage", DataType = CsvDataType.CreateEnumDataType<Stage>(cultures) }
                        }
                    },
                    new CsvFile
                    {
                        Name = "Activities",
                        Columns = new[]
                        {
                            new CsvColumn { Name = "Start", DataType = CsvDataType.DateTime, Format = "g" },
                            new CsvColumn
                            {
                                Name = "ProductionId", DataType = CsvDataType.Int,
                                Relations = new[] { new CsvRelation { CsvFile = "Productions", Column = "ProductionId" } }
                            }
                        }
                    }
                }
            };
            // A GUID in the directory name keeps concurrent or leftover runs from sharing a
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "jalbeno-meta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "metaData.xml");
                ts_Serialization.SaveObjectToFile(meta, file, Encoding.UTF8);
                // "<MetaData" does not occur inside "<CsvMetaData", so this asserts that an
                // element whose name begins with MetaData is written.
                Assert.Contains("<MetaData", File.ReadAllText(file));

                var read = ts_Serialization.LoadObjectFromFile<Framework.Csv.MetaData.CsvMetaData>(file, Encoding.UTF8);

                Assert.Equal(new[] { "Productions", "Activities" }, read.CsvFiles.Select(f => f.Name));
                Assert.Equal(new[] { "Start", "ProductionId" }, read.CsvFiles[1].Columns.Select(c => c.Name));
                // The date column's data type must map back to System.DateTime after
                // deserialization.
                Assert.Equal(typeof(DateTime), read.CsvFiles[1].Columns[0].DataType.GetDotNetDataType());
                var relation = read.CsvFiles[1].Columns[1].Relations.Single();
                Assert.Equal("Productions", relation.CsvFile);
                Assert.Equal("ProductionId", relation.Column);
                var stage = read.CsvFiles[0].Columns[1].DataType;
                // The enum column comes back as a data type named by CsvDataType.EnumTypeName with
                // a limited set of values, not as the enum type itself.
                Assert.Equal(CsvDataType.EnumTypeName, stage.Name);
                Assert.True(stage.HasLimitedValues);
                Assert.Equal(new[] { "1", "2" }, stage.AvailableValues.Select(v => v.Value));
                Assert.Equal(new[] { "de", "en" }, stage.AvailableValues[1].LocalizedNames.Select(n => n.Culture));
                // The first localized name of the second value, the one for "de", is expected to
                // equal the enum member name.
                Assert.Equal("Ballet", stage.AvailableValues[1].LocalizedNames[0].Value);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
