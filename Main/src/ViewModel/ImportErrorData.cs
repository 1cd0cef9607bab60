namespace Main.ViewModel
{
    /// <summary>
    /// A row of a CSV file that could not be imported: its row number, the value that names it
    /// in the file (the column ReferenceType names) and why it failed.
    /// </summary>
    public class ImportErrorData
    {
        /// <summary>
        /// Name of the column whose value identifies a failed row (e.g. Title or SKU); each import
        /// screen sets it for its file type.
        /// </summary>
        public static string ReferenceType { get; set; }

        public ImportErrorData(int fileRowNumber, string reference, string errorMessage)
        {
            FileRowNumber = fileRowNumber;
            Reference = reference;
            ErrorMessage = errorMessage;
        }

        public int FileRowNumber { get; private set; }
        public string Reference { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
