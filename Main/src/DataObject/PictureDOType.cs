using Common.DataObject;
using System;
using System.Data;
using System.IO;

namespace Main.DataObject
{
    /// <summary>
    /// A picture: where it lies on this computer, where it was uploaded, and what is known of the file.
    /// </summary>
    public class PictureDOType : BaseDOType
    {
        public long PictureID { get; set; }
        public string LocalComputerName { get; set; }
        public string LocalPath { get; set; }
        public string UploadedPath { get; set; }
        public string PictureSource { get; set; }
        public DateTime? UseByDate { get; set; }
        public DateTime? DateUploaded { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public string PictureTitle { get; set; }
        public int LocalImageWidth { get; set; }
        public int LocalImageHeight { get; set; }
        public DateTime? PictureLastModifiedOn { get; set; }
        public decimal? UploadTimeInSecs { get; set; }
        public string UploadErrorMessage { get; set; }

        /// <summary>
        /// Describes the picture file at filename as a new picture of this computer: its path, its
        /// name without extension as title, and its dates.
        /// </summary>
        public void InitializeUsingFile(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);
            this.LocalComputerName = Environment.MachineName;
            this.LocalPath = filename;
            this.PictureTitle = Path.GetFileNameWithoutExtension(filename);
            this.CreationDate = fileInfo.CreationTimeUtc;
            this.LastModificationDate = DateTime.UtcNow;
            this.PictureLastModifiedOn = fileInfo.LastWriteTimeUtc;
        }

        /// <summary>
        /// Takes the picture's values from a row of the pictures view; the Title column holds the
        /// picture title. Missing columns and DBNull leave the member as it was.
        /// </summary>
        public void UpdateLocalFromDataRow(DataRow dr)
        {
            this.PictureID = GetValue(dr, "PictureID", this.PictureID);
            this.LocalComputerName = GetValue(dr, "LocalComputerName", this.LocalComputerName);
            this.LocalPath = GetValue(dr, "LocalPath", this.LocalPath);
            this.UploadedPath = GetValue(dr, "UploadedPath", this.UploadedPath);
            this.PictureSource = GetValue(dr, "PictureSource", this.PictureSource);
            this.UseByDate = GetValue(dr, "UseByDate", this.UseByDate);
            this.DateUploaded = GetValue(dr, "DateUploaded", this.DateUploaded);
            this.CreationDate = GetValue(dr, "CreationDate", this.CreationDate);
            this.LastModificationDate = GetValue(dr, "LastModificationDate", this.LastModificationDate);
            this.PictureTitle = GetValue(dr, "Title", this.PictureTitle);
            this.LocalImageWidth = GetValue(dr, "LocalImageWidth", this.LocalImageWidth);
            this.LocalImageHeight = GetValue(dr, "LocalImageHeight", this.LocalImageHeight);
            this.PictureLastModifiedOn = GetValue(dr, "PictureLastModifiedOn", this.PictureLastModifiedOn);
            this.UploadTimeInSecs = GetValue(dr, "UploadTimeInSecs", this.UploadTimeInSecs);
            this.UploadErrorMessage = GetValue(dr, "UploadErrorMessage", this.UploadErrorMessage);
        }

        private static T GetValue<T>(DataRow dr, string columnName, T currentValue)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return currentValue;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(dr[columnName], type);
        }
    }
}
