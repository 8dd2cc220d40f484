/*
 * Turns a data source, either a folder or a zip archive of CSV files with an optional
 * metaData.xml, into DataTables typed by that metadata. The constructor sets the Path* flags. A
 * zip is extracted into a new temp folder, PathToDataSource is repointed to it and the checks
 * rerun, and that folder is deleted when it holds no CSV files or when the object is finalized.
 * CreateDataTablesFromCsvDataSource fills the shared m_csvData, m_metaData and m_dataTables in a
 * fixed order, and only after it do AddDataTablesToDataset and AddRelationsToTablesInDataSet have
 * anything to hand over.
 */
using System;
using Kent.Boogaart.KBCsv;
using System.IO;
using System.Threading;
using Jalbeno.Framework.Tools;
using System.Data;
using Jalbeno.Framework.Csv.MetaData;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;
using ClassLibrary.Classes.ExtensionMethods;

namespace ClassLibrary.Classes {
    public class DataImportHelper {
        /// <summary>
        /// Den Namen der Exportsettings-Datei
        /// </summary>
        public const string exportSettingsFileName = "exportSettings.txt";

        private const string XmlMetaDataFileName = "metaData.xml";

        private List<ExportViewerCsvReader> m_csvData = new List<ExportViewerCsvReader>();

        private CsvMetaData m_metaData;

        private List<DataTableWithMetaData> m_dataTables = new List<DataTableWithMetaData>();

        /// <summary>
        /// Gibt an, ob der ausgewählte Pfad existiert
        /// </summary>
        public bool PathIsExisting { get; private set; }
        /// <summary>
        /// Gibt an, ob der ausgewählte Pfad ein temporärer Ordner ist
        /// </summary>
        public bool PathIsTempFolder { get; private set; }
        /// <summary>
        /// Gibt an, ob der ausgewählte Pfad eine Zip-Datei ist
        /// </summary>
        public bool PathIsZipFile { get; private set; }
        /// <summary>
        /// Gibt an, ob der ausgewählte Pfad ein Ordner ist
        /// </summary>
        public bool PathIsFolder { get; private set; }
        /// <summary>
        /// Gibt an, ob der zu verarbeitende Ordner die angeforderten Daten enthält
        /// </summary>
        public bool PathContainsValidData { get; private set; }
        /// <summary>
        /// Gibt an, ob der zu verarbeitende Ordner die angeforderten Dateien enthält (*.csv)
        /// </summary>
        public bool PathContainsValidFiles { get; private set; }

        /// <summary>
        /// Liefert den Pfad zur Datenquelle unabhängig davon, ob die Pfadangabe "ungezippt" wurde
        /// </summary>
        public string PathToDataSource { get; set; }

        /// <summary>
        /// A zip path is not loaded directly; after extraction the checks run again on the folder.
        /// PathContainsValidData is only set once the folder holds a top-level file with the ".csv"
        /// extension, so an archive without one has its extracted folder removed here.
        /// </summary>
        public DataImportHelper(string pathToDataSource) {
            PathToDataSource = pathToDataSource;

            this.CheckDataSource();
            if(this.PathIsZipFile) {
                this.UnzipDataSource();
                this.CheckDataSource();
                if(!this.PathContainsValidData) {
                    this.DeleteTempFolderWithMagicDust();
                }
            }
        }

        /// <summary>
        /// Löscht den temporären Ordner mit Magie
        /// </summary>
        private void DeleteTempFolderWithMagicDust() {
            // Tries up to 10 times and waits 50 ms after each IOException, so it gives up silently
            // after about 500 ms of waiting. A missing directory ends the loop, and exceptions
            // that are not IOException propagate to the caller.
            for(int i = 1; i <= 10; i++) {
                try {
                    Directory.Delete(PathToDataSource, true);
                } catch(DirectoryNotFoundException) {
                    /* Verzeichnis existiert nicht mehr */
                    break;
                } catch(IOException) {
                    /* Dateien-Löschfehler, kurz warten */
                    Thread.Sleep(50);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Runs on the finalizer thread when the object is collected, and only removes a folder
        /// this object extracted itself, since PathIsTempFolder is set only by UnzipDataSource.
        /// </summary>
        ~DataImportHelper() {
            if(!this.PathIsTempFolder) return;
            if(!Directory.Exists(this.PathToDataSource)) return;
            
            DeleteTempFolderWithMagicDust();
        }

        /// <summary>
        /// Führt einen Pfadexistenztest durch
        /// </summary>
        private void CheckPathExistence() {
            // File.GetAttributes throws for a path that does not exist, before any flag is set.
            FileAttributes attributes = File.GetAttributes(this.PathToDataSource);

            if((attributes & FileAttributes.Directory) != FileAttributes.Directory) {
                if(File.Exists(this.PathToDataSource)) {
                    this.PathIsExisting = true;
                }
                else {
                    this.PathIsExisting = false;
                }
            }
            else {
                if(Directory.Exists(this.PathToDataSource)) {
                    this.PathIsExisting = true;
                }
                else {
                    this.PathIsExisting = false;
                }
            }

        }
        /// <summary>
        /// Applies the Increment extension to the name until no directory of that name exists under
        /// pathToDirectory, then returns that name; a base name that is already free is returned
        /// unchanged.
        /// </summary>
        private string GetAvailableFolderName(string pathToDirectory, string folderName) {
            while(true) {
                string fullPathToDir = Path.Combine(pathToDirectory, folderName);
                if(Directory.Exists(fullPathToDir)) {
                    folderName = folderName.Increment();
                }
                else {
                    break;
                }
            }

            return folderName;
        }

        /// <summary>
        /// Entpackt die DataSource in einen temporären Ordner
        /// </summary>
        private void UnzipDataSource() {
            // The archive goes into a fresh folder under the system temp path. Repointing
            // PathToDataSource makes every later check and read see the extracted files, and
            // PathIsTempFolder marks the folder for deletion.
            string tempPath = System.IO.Path.GetTempPath();
            string folderName = this.GetAvailableFolderName(tempPath, "TempFilesExportViewer");
            string tempDirPath = Path.Combine(tempPath, folderName);
            
            ExportViewerUnzip.UnzipDataSourceToDirectory(PathToDataSource, tempDirPath);
            this.PathToDataSource = tempDirPath;

            this.PathIsTempFolder = true;
        }

        /// <summary>
        /// Liefert eine Liste mit Fileinfos, die sich im ausgewählten Ordner befinden.
        /// </summary>
        /// <returns></returns>
        private List<FileInfo> GetFileInfosFromPath() {
            // For a folder only the top-level files are listed. For a zip, FileInfo objects are
            // built from entry names without extracting, so only Name and Extension mean anything
            // there. Any other path yields an empty list.
            List<FileInfo> fileInfos = new List<FileInfo>();

            if(PathIsFolder) {
                DirectoryInfo directory = new DirectoryInfo(this.PathToDataSource);

                foreach(FileInfo file in directory.GetFiles()) {
                    fileInfos.Add(file);
                }
            }
            else if(this.PathIsZipFile) {
                FileStream fileStreamIn = File.OpenRead(this.PathToDataSource);
                ZipFile zipFile = new ZipFile(fileStreamIn);

                foreach(ZipEntry entry in zipFile) {
                    fileInfos.Add(new FileInfo(entry.Name));
                }
            }

            return fileInfos;
        }
        /// <summary>
        /// Musterung einer gezippten oder nicht gezippten Ordnerstruktur/Datei
        /// </summary>
        private bool CheckDataSourceForFileTypes(params string[] fileExtensions) {
            List<FileInfo> fileInfos = this.GetFileInfosFromPath();

            return IsFileTypeInFileInfoList(fileInfos, fileExtensions);
        }
        /// <summary>
        /// Every extension must match at least one file, and the comparison is exact and
        /// case-sensitive including the dot, so ".csv" does not match "DATA.CSV". It logs and
        /// returns false at the first missing extension, and returns true for an empty extension
        /// list.
        /// </summary>
        private static bool IsFileTypeInFileInfoList(List<FileInfo> fileInfoList,
           string[] extensions) {
            foreach(string extension in extensions) {
                bool foundFileType = false;
                foreach(FileInfo fileInfo in fileInfoList) {
                    if(fileInfo.Extension == extension) {
                        foundFileType = true;
                        break;
                    }
                }

                if(!foundFileType) {
                    System.Console.WriteLine(string.Format("Keine {0}-Datei im Ordner gefunden", extension));
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Musterung einer gezippten oder nicht gezippten Ordnerstruktur auf metaData.xml
        /// </summary>
        private void CheckDataSourceForValidData() {
            // Only files whose extension is exactly ".xml" are considered, and the name is then
            // compared ignoring case, so "METADATA.xml" counts but "metaData.XML" does not.
            var fileInfos = from fileInfo in this.GetFileInfosFromPath()
                            where fileInfo.Extension == ".xml"
                            select fileInfo;

            bool hasDataSourceXmlFile = false;
            foreach(FileInfo fileInfo in fileInfos) {
                if(string.Equals(fileInfo.Name, DataImportHelper.XmlMetaDataFileName, StringComparison.OrdinalIgnoreCase)) {
                    hasDataSourceXmlFile = true;
                    break;
                }
            }

            // A missing metadata file is only written to the console. PathContainsValidData is set
            // either way, and loading later proceeds without metadata.
            if(!hasDataSourceXmlFile) {
                System.Console.WriteLine(string.Format("Die Datei {0} wurde nicht gefunden.",
                   DataImportHelper.XmlMetaDataFileName));
            }

            this.PathContainsValidData = true;
        }
        /// <summary>
        /// Prüft, ob der angegebene Pfad alle Vorraussetzungen erfüllt
        /// (Existenz, CSV-Dateien vorhanden, metaData.xml ist vorhanden)
        /// </summary>
        /// <remarks>Zipdateien werden hier mit reingerechnet, da diese auch .csv und .xml (evtl.) enthalten</remarks>
        private void CheckDataSource() {
            // Existence is checked first because the type check reads the path's attributes. File
            // and data checks run only for folders, so for a zip path this only sets the type
            // flags and leaves the validity flags as they were.
            this.CheckPathExistence();

            if(!this.PathIsExisting) { return; }

            this.CheckDataSourceType();
            if(this.PathIsFolder) {
                this.CheckDataSourceForValidFiles();
                if(this.PathContainsValidFiles) {
                    this.CheckDataSourceForValidData();
                }
            }
        }

        /// <summary>
        /// Ermittelt, ob der Pfad ein Ordner oder eine Zip-Datei ist
        /// </summary>
        private void CheckDataSourceType() {
            // A path that is not a directory counts as a zip only if IsZipFileExtension accepts
            // its extension; any other file leaves both PathIsFolder and PathIsZipFile false.
            FileAttributes fileAttributes = File.GetAttributes(this.PathToDataSource);

            if((fileAttributes & FileAttributes.Directory) != FileAttributes.Directory) {
                this.PathIsFolder = false;
                string extension = System.IO.Path.GetExtension(this.PathToDataSource);
                if(extension.IsZipFileExtension()) {
                    this.PathIsZipFile = true;
                }
                else {
                    this.PathIsZipFile = false;
                }
            }
            else {
                this.PathIsZipFile = false;
                this.PathIsFolder = true;
            }
        }
        private void CheckDataSourceForValidFiles() {
            if(this.CheckDataSourceForFileTypes(".csv")) {
                this.PathContainsValidFiles = true;
            }
            else {
                this.PathContainsValidFiles = false;
            }
        }
        /// <summary>
        /// Reads metaData.xml from the root of the data source as UTF-8 and deserializes it through
        /// LoadObjectFromFile. It returns null when the file is absent, and later steps treat null
        /// as having no metadata.
        /// </summary>
        private CsvMetaData GetMetaDataFromDataSource() {
            FileInfo metaDataFileInfo = new FileInfo(Path.Combine(PathToDataSource, XmlMetaDataFileName));
            if(metaDataFileInfo.Exists) {
                string fullXmlPath = Path.Combine(PathToDataSource, XmlMetaDataFileName);

                CsvMetaData metaData = fullXmlPath.LoadObjectFromFile<CsvMetaData>(System.Text.Encoding.UTF8);
                return metaData;
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Returns bare file names matched on the exact lowercase ".csv" extension; the readers are
        /// later opened by combining these names with PathToDataSource.
        /// </summary>
        private List<string> GetCsvFileNames() {
            List<string> csvFileNames = new List<string>();

            List<FileInfo> fileInfos = this.GetFileInfosFromPath();

            foreach(FileInfo fileInfo in fileInfos) {
                if(fileInfo.Extension == ".csv") {
                    csvFileNames.Add(fileInfo.Name);
                }
            }

            return csvFileNames;
        }
        private void CreateDataTablesWithMetaData(string[] tableNames) {
            foreach(string tableName in tableNames) {
                this.CreateDataTableWithMetaData(tableName);
            }
        }
        /// <summary>
        /// The table name is the CSV file name with its extension, and metadata is matched on it
        /// ignoring case, e.g. metadata "Orders.csv" matches table "orders.csv". Without a match,
        /// TableMetaData and DisplayFormat stay null.
        /// </summary>
        private DataTableWithMetaData CreateDataTableWithMetaData(string tableName) {
            var tempTab = new DataTableWithMetaData(tableName);

            if(m_metaData != null) {
                CsvFile csvFile = (from c in m_metaData.CsvFiles
                                   where c.Name.ToLower() == tableName.ToLower()
                                   select c).FirstOrDefault();
                tempTab.TableMetaData = csvFile;
                tempTab.DisplayFormat = csvFile == null ? null : csvFile.DisplayFormat;
            }

            return tempTab;
        }
        /// <summary>
        /// Erzuegt eine neue Spalte zum Hinzufügen in eine Tabelle.
        /// </summary>
        private DataColumnWithMetaData CreateDataColumnWithMetaData(string columnName, DataTableWithMetaData table) {
            // The file entry is matched ignoring case but the column by exact name, so a header
            // "ID" does not pick up metadata for "Id". The type comes from the metadata's data
            // type and falls back to string when there is no metadata, no matching column or no
            // data type; DisplayFormat comes from the column's Format.
            DataColumnWithMetaData tempCol = new DataColumnWithMetaData(columnName);

            if(m_metaData != null) {

                var csvFile = (from f in m_metaData.CsvFiles
                               where f.Name.ToLower() == table.TableName.ToLower()
                               select f).FirstOrDefault();
                var csvColumn = csvFile == null 
                    ? null
                    : (from c in csvFile.Columns
                       where c.Name == tempCol.ColumnName
                       select c).FirstOrDefault();
                tempCol.ColumnMetaData = csvColumn;
                tempCol.DataType = csvColumn == null || csvColumn.DataType == null
                   ? typeof(string) : csvColumn.DataType.GetDotNetDataType();

                tempCol.DisplayFormat = csvColumn == null ? null : csvColumn.Format;
            }
            else {
                tempCol.DataType = typeof(String);
            }

            return tempCol;
        }
        /// <summary>
        /// Erzeugt alle Spalten der Tabelle jeder csv-Datei.
        /// </summary>
        private void AddColumnsToTable(DataTableWithMetaData table) {
            // Uses the header of the reader whose file name equals the table name exactly. Reading
            // the header moves that reader past the first record, so columns must be added before
            // AddDataToTable reads the data rows.
            HeaderRecord csvReaderForTable =
                 (from csv in m_csvData
                  where csv.CsvFileName == table.TableName
                  select csv)
                       .Select(csv => csv.ReadHeaderRecord())
                      .FirstOrDefault();

            foreach(string entry in csvReaderForTable.Values) {
                table.Columns.Add(CreateDataColumnWithMetaData(entry, table));
            }
        }
        /// <summary>
        /// Erzeugung von Datenreihen für alle Tabellen.
        /// </summary>
        private void AddDataToTable(DataTableWithMetaData table) {
            // Values are assigned by position and converted to the column type taken from
            // metadata. A record with fewer values leaves the remaining cells at their defaults,
            // and one with more values than columns fails when GetColumn indexes past the last
            // column.
            ExportViewerCsvReader csvReaderForTable =
                (from csv in m_csvData
                 where csv.CsvFileName == table.TableName
                 select csv).Select(csv => csv).FirstOrDefault();
            while(csvReaderForTable.HasMoreRecords) {
                DataRecord tempRecord = csvReaderForTable.ReadDataRecord();
                DataRow tempDataRow = table.NewRow();

                int ordinal = 0;
                foreach(string entry in tempRecord.Values) {
                    DataColumn currCol = tempDataRow.GetColumn(ordinal);
                    tempDataRow[ordinal] = entry.ConvertData(currCol.DataType);
                    
                    ordinal++;
                }

                table.Rows.Add(tempDataRow);
            }
        }

        /// <summary>
        /// Prüft, ob der zu importierende Ordner .csv-Dateien enthält.
        /// </summary>
        /// <returns></returns>
        public bool DataSourceHasCsvFiles() {
            // Checks only top-level files and treats PathToDataSource as a directory. That holds
            // for a folder source, and for a zip once it has been extracted.
            var dir = new DirectoryInfo(PathToDataSource);
            var file = dir.GetFiles("*.csv").FirstOrDefault();
            if(file != null) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Lädt die Daten von der Datenquelle, erzeugt eine Liste von Ds-Tabellen
        /// </summary>
        private void GetDataFromDataSource() {
            // Metadata is loaded before any table exists so that table and column creation can
            // read m_metaData. One reader is opened per CSV file and stays open until
            // DisposeCsvReaders.
            m_metaData = GetMetaDataFromDataSource();

            List<string> csvFileNames = this.GetCsvFileNames();
            foreach(string csvFileName in csvFileNames) {
                ExportViewerCsvReader csvReader = new ExportViewerCsvReader(
                   Path.Combine(this.PathToDataSource, csvFileName));
                m_csvData.Add(csvReader);
            }
        }
        /// <summary>
        /// Filtert alle Dateien heraus, die nicht in Metadaten beschrieben werden.
        /// </summary>
        private void FilterDataFromDataSource() {
            // Keeps only metadata entries whose name matches, ignoring case, the name of an opened
            // CSV file. With entries "a.csv" and "b.csv" and only "A.csv" on disk, only "a.csv"
            // remains; when nothing matches, the inner query yields null and Equals returns false.
            if(m_metaData == null) { return; }

            m_metaData.CsvFiles = (from c in m_metaData.CsvFiles
                                   where c.Name.Equals((from t in m_csvData.ToList()
                                                        select t.CsvFileName).ToList()
                                                        .Where(s => s.ToLower() == c.Name.ToLower()).FirstOrDefault(),
                                                          StringComparison.OrdinalIgnoreCase)
                                   select c).ToArray();
        }
        /// <summary>
        /// Erstellt leere Tabellen zu einer Liste.
        /// </summary>
        private void CreateEmptyDataTables() {
            // Creates one empty table per opened reader, in the same order, named after the
            // reader's file name so later steps can find the reader again by table name.
            foreach(ExportViewerCsvReader csvReader in m_csvData) {
                m_dataTables.Add(this.CreateDataTableWithMetaData(csvReader.CsvFileName));
            }
        }
        private void AddColumnsToEmptyTables() {
            foreach(DataTableWithMetaData table in m_dataTables) {
                this.AddColumnsToTable(table);
            }
        }
        /// <summary>
        /// Befüllt alle Tabellen mit Datenreihen.
        /// </summary>
        private void AddDataToTables() {
            foreach(DataTableWithMetaData table in m_dataTables) {
                this.AddDataToTable(table);
            }
        }
        /// <summary>
        /// Fügt eine Liste von DataTables zu einem DS
        /// </summary>
        /// <param name="dataSet"></param>
        public void AddDataTablesToDataset(DataSet dataSet) {
            // A DataTable can belong to only one DataSet, so the loaded tables can be handed over
            // only once.
            foreach(DataTableWithMetaData dataTable in m_dataTables) {
                dataSet.Tables.Add(dataTable);
            }
        }
        /// <summary>
        /// Macht mit den angelegten Xml-Dateien in den Relate-Tags Relationen im DataSet
        /// </summary>
        /// <param name="dataSet"></param>
        public void AddRelationsToTablesInDataSet(DataSet dataSet) {
            // Passes the metadata as filtered by FilterDataFromDataSource, which is null when the
            // source has no metaData.xml. Relations in a DataSet can only join tables it contains,
            // so this follows AddDataTablesToDataset.
            ExportViewerRelationProvider relationProvider = new ExportViewerRelationProvider(dataSet);
            relationProvider.CreateRelationsFromXml(this.m_metaData);
        }
        /// <summary>
        /// Wandelt die Csv-Tabellen in DataTables um (Tabellenrumpf + DataRows).
        /// </summary>
        public void CreateDataTablesFromCsvDataSource() {
            // The steps depend on this order: readers and metadata first, then metadata filtered
            // to the loaded files, then empty tables, then columns from each header, then rows.
            // The finally block disposes the readers even when a step throws, leaving m_dataTables
            // with whatever was built up to that point.
            try {
                this.GetDataFromDataSource();
                this.FilterDataFromDataSource();
                this.CreateEmptyDataTables();
                this.AddColumnsToEmptyTables();
                this.AddDataToTables();
            }
            finally {
                this.DisposeCsvReaders();
            }
        }
        /// <summary>
        /// Gibt alle geöffneten Csv-Reader frei.
        /// </summary>
        private void DisposeCsvReaders() {
            // Clearing the list keeps disposed readers from being found again by table name.
            foreach(ExportViewerCsvReader csvReader in m_csvData) {
                csvReader.Dispose();
            }
            m_csvData.Clear();
        }
    }
}
