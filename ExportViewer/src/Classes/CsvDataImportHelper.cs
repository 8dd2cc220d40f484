namespace ClassLibrary.Classes {
    /// <summary>
    /// Hilfsklasse, die Csv-Daten verarbeitet
    /// </summary>
    public class CsvDataImportHelper : DataImportHelper {
        
        /// <summary>
        /// Adds nothing; all loading happens in the base constructor.
        /// </summary>
        public CsvDataImportHelper(string selectedPath) : base(selectedPath) {}
    }
}
