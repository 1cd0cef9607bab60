/*
 * Collects static helpers for a WPF client: keeping the UI responsive during long work, joining
 * values into comma-separated text, and reading operating system details through WMI and the
 * registry. It also copies and compares DataTables, offers null-aware equality checks and
 * GZip-compresses strings. The singleton Instance hosts DoEvents2 and ExitFrame, which DoEvents
 * uses together; the other members are static. GetUniqueComputerIdentifier and
 * GetOperatingSystemName both consult IsWindows10 before any other check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Permissions;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Data;
using Microsoft.Win32;
using System.Management;

namespace Common
{
	public class UtilsType
	{
		// singleton code

		private static readonly UtilsType _instance = new UtilsType();

		/// <summary>
		/// Get the singleton instance of UtilsType
		/// </summary>
		public static UtilsType Instance
		{
			get
			{
				return _instance;
			}
		}
		
		// This code lets the UI update while performing a long UI job
		/// <summary>
		/// Safe call for DoEvents2 API which will not throw exception if something goes wrong.
		/// </summary>
		public static void DoEvents()
		{
			// Any exception from DoEvents2 is swallowed, for example when Application.Current is
			// null, so callers can use it from any host.
			try
			{
				_instance.DoEvents2();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Call this from UI code when UI needs to update while processing a long, time consuming job.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public void DoEvents2()
		{
			// ExitFrame is dispatched at Background priority, so pending work of higher priority
			// such as input and rendering runs first. When ExitFrame runs, it clears the frame's
			// Continue flag, which lets PushFrame return.
			var frame = new DispatcherFrame();
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
			Dispatcher.PushFrame(frame);
		}

		/// <summary>
		/// Used as the dispatcher callback; its argument must be the DispatcherFrame being pushed.
		/// </summary>
		public object ExitFrame(object f)
		{
			((DispatcherFrame)f).Continue = false;

			return null;
		}

		/// <summary>
		/// Convert an array of string into CSV
		/// </summary>
		public static string StringArrayToCSV(string[] arrOfStrings, bool quoteString=true, bool useSingleQuoteChar=true, string valuesDelimiter=",")
		{
			if (arrOfStrings == null)
			{
				return string.Empty;
			}

			StringBuilder csv = new StringBuilder();
			bool firstValue = true;
			foreach (string str in arrOfStrings)
			{
				// The delimiter is written before the blank check, so blank entries keep their
				// position as empty fields: ["a", " ", "b"] unquoted gives a,,b.
				if (!firstValue)
				{
					csv.Append(valuesDelimiter);
				}
				else
				{
					firstValue = false;
				}

				if (string.IsNullOrWhiteSpace(str))
				{
					continue;
				}

				if (quoteString)
				{
					if (useSingleQuoteChar)
					{
						// Quote characters inside a value are doubled before wrapping, so it's
						// becomes 'it''s' with single quotes.
						string newStr = str.Replace("'", "''");
						csv.Append("'" + newStr + "'");
					}
					else
					{
						string newStr = str.Replace("\"", "\"\"");
						csv.Append("\"" + newStr + "\"");
					}
				}
				else
				{
					csv.Append(str);
				}
			}

			return csv.ToString();
		}

		/// <summary>
		/// Convert a list of string into CSV
		/// </summary>
		public static string StringListToCSV(MyObservableCollection<string> listOfStrings, bool quoteString=true)
		{
			// Only quoteString is passed on, so quoting, when on, always uses single quotes, and
			// the delimiter is always a comma.
			return StringArrayToCSV(listOfStrings.ToArray(), quoteString);
		}

		/// <summary>
		/// Convert a set of string into CSV
		/// </summary>
		public static string StringSetToCSV(HashSet<string> setOfStrings, bool quoteString = true)
		{
			if (setOfStrings == null)
			{
				return string.Empty;
			}

			StringBuilder csv = new StringBuilder();
			bool firstValue = true;
			foreach (string str in setOfStrings)
			{
				if (!firstValue)
				{
					csv.Append(",");
				}
				else
				{
					firstValue = false;
				}

				// Unlike StringArrayToCSV, values are not escaped and blank or null entries are
				// still written, so a null entry becomes '' and an embedded quote is left as is.
				// Values appear in the set's enumeration order.
				if (quoteString) 
				{ 
					csv.Append("'" + str + "'");
				}
				else
				{
					csv.Append(str);
				}
			}

			return csv.ToString();
		}

		/// <summary>
		/// Convert a set of string into CSV
		/// </summary>
		public static string StringCollectionToCSV(ICollection<string> setOfStrings, bool quoteString = true)
		{
			// Joins the same way as StringSetToCSV, but for any ICollection: no escaping, no
			// skipping of blanks, and values in the collection's enumeration order.
			if (setOfStrings == null)
			{
				return string.Empty;
			}

			StringBuilder csv = new StringBuilder();
			bool firstValue = true;
			foreach (string str in setOfStrings)
			{
				if (!firstValue)
				{
					csv.Append(",");
				}
				else
				{
					firstValue = false;
				}

				if (quoteString)
				{
					csv.Append("'" + str + "'");
				}
				else
				{
					csv.Append(str);
				}
			}

			return csv.ToString();
		}

		public static string CollectionToCSV<T>(ICollection<T> collection, bool generateQuoted=false)
		{
			if (collection == null)
			{
				return string.Empty;
			}

			StringBuilder csv = new StringBuilder();
			bool firstValue = true;
			foreach (var str in collection)
			{
				// Null items are skipped before the delimiter is written, so they leave no empty
				// field: [1, null, 2] gives 1,2. Other items are written with ToString.
				if (str == null)
				{
					continue;
				}

				if (!firstValue)
				{
					csv.Append(",");
				}
				else
				{
					firstValue = false;
				}
				if (generateQuoted)
				{
					csv.Append("'" + str.ToString() + "'");
				}
				else
				{
					csv.Append(str.ToString());
				}
			}

			return csv.ToString();
		}

		/// <summary>
		/// Returns a dictionary which holds the properties of the operating system, like version, free physical memory, number of running processes, etc.
		/// </summary>
		public static IDictionary<string, string> GetSystemInfo
		{
			get
			{
				// Each property of each Win32_OperatingSystem instance becomes one entry keyed by
				// property name, with null where WMI has no value. Dictionary.Add throws on a
				// repeated name, so a second instance carrying the same property names would
				// throw.
				IDictionary<string, string> systemInfo = new Dictionary<string, string>();

				///Get OS information
				ManagementObjectSearcher os = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"); 
				ManagementObjectCollection rs = os.Get(); 

				// should be one object in this collection.
				foreach (ManagementObject objOs in rs) 
				{ 
					PropertyDataCollection properties = objOs.Properties; 
					foreach (PropertyData property in properties) 
					{
                        if (property.Value != null)
                        {
                            systemInfo.Add(property.Name, property.Value.ToString());
                        }
                        else
                        {
                            systemInfo.Add(property.Name, null);
                        }
					}     
				}

				return systemInfo;
			}
		}


		public static string GetSystemInfoAsString
		{
			get
			{
				// Builds Name=Value lines from the same query as GetSystemInfo, with nothing after
				// = for null properties. Each line ends with Environment.NewLine.
				string systemInfo = "";

				///Get OS information
				ManagementObjectSearcher os = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"); 
				ManagementObjectCollection rs = os.Get(); 

				// should be one object in this collection.
				foreach (ManagementObject objOs in rs) 
				{ 
					PropertyDataCollection properties = objOs.Properties; 
					foreach (PropertyData property in properties) 
					{
						if (property.Value != null)
						{
							systemInfo += property.Name + "=" + property.Value.ToString();
						}
						else
						{
							systemInfo += property.Name + "=";
						}
						systemInfo += Environment.NewLine;
					}     
				}

				return systemInfo;
			}
		}

		/// <summary>
		/// Creates a duplicate of a data table.
		/// </summary>
		public static System.Data.DataTable CreateDuplicateDataTable(DataTable source)
		{
			if (source == null)
			{
				return null;
			}

			// Create a new DataTable and copy the columns there
			System.Data.DataTable dup = new DataTable();
			// Only column names are copied. Each new column keeps DataColumn's default string
			// type, so types, keys, expressions, constraints and the table name are not carried
			// over.
			foreach (DataColumn dCol in source.Columns)
			{
				DataColumn newCol = new DataColumn();
				newCol.ColumnName = dCol.ColumnName;
				dup.Columns.Add(newCol);
			}

			// Populate rows from the rows of source
			foreach (DataRow dRow in source.Rows)
			{
				DataRow newRow = dup.NewRow();
				for (int arrIndex = 0; arrIndex < dRow.ItemArray.Length; arrIndex++)
				{
					newRow[arrIndex] = dRow[arrIndex];
				}

				dup.Rows.Add(newRow);
				// AcceptChanges marks each copied row Unchanged rather than Added, so the copy
				// shows no pending changes even when the source rows had them.
				newRow.AcceptChanges();
			}

			return dup;
		}

		/// <summary>
		/// Compares two data tables
		/// </summary>
		public static bool AreEqual(System.Data.DataTable table1, System.Data.DataTable table2)
		{
			if (table1 == null && table2 == null)
			{
				return true;
			}
			else if (table1 == null && table2 != null)
			{
				return false;
			}
			else if (table1 != null && table2 == null)
			{
				return false;
			}

			if (table1.Columns.Count != table2.Columns.Count)
			{
				return false;
			}

			if (table1.Rows.Count != table2.Rows.Count)
			{
				return false;
			}

			bool areEqual = true;
			// Columns must match by name, in order and case-sensitively; their types are not
			// compared.
			for (int colIndex = 0; colIndex < table1.Columns.Count; colIndex++)
			{
				if (!table1.Columns[colIndex].ColumnName.Equals(table2.Columns[colIndex].ColumnName))
				{
					areEqual = false;
					break;
				}
			}

			if (!areEqual)
			{
				return false;
			}

			// Rows are compared pairwise by position, so the same rows in a different order make
			// the tables unequal.
			for (int rowIndex = 0; rowIndex < table1.Rows.Count; rowIndex++)
			{
				areEqual = UtilsType.CompareDataRows(table1.Rows[rowIndex], table2.Rows[rowIndex]);
				if (!areEqual)
				{
					break;
				}
			}

			return areEqual;
		}

		private static bool CompareDataRows(System.Data.DataRow dataRow1, System.Data.DataRow dataRow2)
		{
			bool areEqual = true;
			for (int rowIndex = 0; rowIndex < dataRow1.ItemArray.Length; rowIndex++)
			{
				// DBNull equals only DBNull; other values are compared by ToString, so an int 1
				// and a string "1" count as equal. Both rows are expected to have the same column
				// count, which AreEqual checks first.
				if (dataRow1.ItemArray[rowIndex] == DBNull.Value && dataRow2.ItemArray[rowIndex] == DBNull.Value)
				{
					continue;
				}
				else if (dataRow1.ItemArray[rowIndex] != DBNull.Value && dataRow2.ItemArray[rowIndex] == DBNull.Value)
				{
					areEqual = false;
					break;
				}
				else if (dataRow1.ItemArray[rowIndex] == DBNull.Value && dataRow2.ItemArray[rowIndex] != DBNull.Value)
				{
					areEqual = false;
					break;
				}
				else if (dataRow1.ItemArray[rowIndex].ToString() != dataRow2.ItemArray[rowIndex].ToString())
				{
					areEqual = false;
					break;
				}
			}

			return areEqual;
		}

		/// <summary>
		/// Creates a duplicate of a HashSet
		/// </summary>
		public static HashSet<T> CreateDuplicate<T>(HashSet<T> sourceList)
		{
			if (sourceList == null)
			{
				return null;
			}

			// The copy is shallow: it holds the same element references and uses the default
			// equality comparer rather than the source's comparer.
			HashSet<T> dupList = new HashSet<T>();
			foreach (var value in sourceList)
			{
				dupList.Add(value);
			}

			return dupList;
		}

		/// <summary>
		/// Deduce whether its a metric or english system
		/// </summary>
		public static string DeduceMeasurementSystemFromDimensionUnit(string unit)
		{
			// Only in, ft and feet, in any letter case, count as English. Every other unit,
			// including an empty string, gives Metric, and a null unit throws.
			if (unit.ToLower().Equals("in"))
			{
				return MeasurementSystemCodeType.English.ToString();
			}
			else if (unit.ToLower().Equals("ft"))
			{
				return MeasurementSystemCodeType.English.ToString();
			}
			else if (unit.ToLower().Equals("feet"))
			{
				return MeasurementSystemCodeType.English.ToString();
			}
			else
			{
				return MeasurementSystemCodeType.Metric.ToString();
			}
		}

		/// <summary>
		/// Get unique identifier for a computer. This is primarily used to tell the system a client is making calls from.
		/// </summary>
		public static string GetUniqueComputerIdentifier()
		{
			// On Windows 10 the machine name is returned. Elsewhere the result is the first
			// processor's ID and the C: volume serial joined by a colon, and any failure in those
			// WMI lookups returns an empty string. This check sits outside the try, so a failure
			// in IsWindows10 propagates.
			if (UtilsType.IsWindows10())
			{
				return System.Environment.MachineName;
			}

			string uniqueIdentifier = string.Empty;
			try
			{
				string cpuInfo = string.Empty;
				ManagementClass managClass = new ManagementClass("win32_processor");
				using (managClass)
				{
					ManagementObjectCollection managCollec = managClass.GetInstances();
					using (managCollec)
					{
						foreach (ManagementObject obj in managCollec)
						{
							using (obj)
							{
								cpuInfo = obj.Properties["processorID"].Value.ToString();
								break;
							}
						}
					}
				}

				string volumelabel = "C";
				ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + volumelabel + ":\"");
				disk.Get();
				string volumeSerial = disk["VolumeSerialNumber"].ToString();

				uniqueIdentifier = cpuInfo + ":" + volumeSerial;
			}
			catch (Exception)
			{
			}

			return uniqueIdentifier;
		}

		public static string GetOperatingSystemName()
		{
			string osName = string.Empty;

			// The registry-based Windows 10 check runs first. The other checks compare OSVersion
			// major and minor numbers, and any unmatched version falls back to OSVersion's own
			// text.
			if (UtilsType.IsWindows10())
			{
				osName = "Windows 10";
			}
			else if (UtilsType.IsWin2000())
			{
				osName = "Windows 2000";
			}
			else if (IsWinXP())
			{
				osName = "Windows XP";
			}
			else if (IsWinXP64OrWinServer2003OrWinServer2003R2())
			{
				osName = "Windows XP 64-bit / Windows Server 2003 / Windows Server 2003 R2";
			}
			else if (IsWinVistaOrWinServer2008())
			{
				osName = "Windows Vista / Windows Server 2008";
			}
			else if (IsWin7OrWinServer2008R2())
			{
				osName = "Windows 7 / Windows Server 2008 R2";
			}
			else if (IsWin8OrWinServer2012())
			{
				osName = "Windows 8 / Windows Server 2012";
			}
			else if (IsWin8Dot1OrWinServer2012R2())
			{
				osName = "Windows 8.1 / Windows Server 2012 R2";
			}
			else
			{
				osName = System.Environment.OSVersion.ToString();
			}

			return osName;
		}

		/// <summary>
		/// Is Windows 2000 or not (Windows 2000, Windows NT 4.0, Windows NT 3.51).
		/// </summary>
		public static bool IsWin2000()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 0);
		}

		/// <summary>
		/// Is Windows XP or not
		/// </summary>
		public static bool IsWinXP()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1);
		}

		/// <summary>
		/// Is Windows XP 64-bit / Windows Server 2003 or Windows Server 2003 R2.
		/// </summary>
		public static bool IsWinXP64OrWinServer2003OrWinServer2003R2()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 2);
		}

		/// <summary>
		/// Is Windows Vista or Windows Server 2008.
		/// </summary>
		public static bool IsWinVistaOrWinServer2008()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 0);
		}

		/// <summary>
		/// Is Windows 7 or Windows Server 2008 R2.
		/// </summary>
		public static bool IsWin7OrWinServer2008R2()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 1);
		}

		/// <summary>
		/// Is Windows 8 / Windows Server 2012.
		/// </summary>
		public static bool IsWin8OrWinServer2012()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 2);
		}

		/// <summary>
		/// Is Windows 8.1 / Windows Server 2012 R2.
		/// </summary>
		public static bool IsWin8Dot1OrWinServer2012R2()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			return (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 3);
		}

        /// <summary>
        /// Is Windows 10
        /// </summary>
        public static bool IsWindows10()
        {
            // Reads ProductName from the CurrentVersion key under HKEY_LOCAL_MACHINE; a missing
            // key or value makes the call throw NullReferenceException.
            RegistryKey localKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
            string productName = (string)localKey.GetValue("ProductName");
            return productName.StartsWith("Windows 10");
        }

        private static void CopyTo(Stream src, Stream dest)
        {
            // Copies in 4096-byte chunks until Read returns 0, which marks the end of the source.
            byte[] bytes = new byte[4096];

            int cnt;

            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
            {
                dest.Write(bytes, 0, cnt);
            }
        }

        public static byte[] GZip(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);

            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                // Disposing the GZipStream writes the GZip footer and also closes mso.
                // MemoryStream.ToArray still returns the bytes after the stream is closed, so the
                // array is complete.
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    CopyTo(msi, gs);
                    gs.Flush();
                }

                return mso.ToArray();
            }
        }

		public static bool IsUIThread()
		{
			// False when Application.Current is null.
			return ((Application.Current != null) && (Application.Current.Dispatcher.Thread == Thread.CurrentThread));
		}

		/// <summary>
		/// Compare two strings. 
		/// </summary>
		public static bool AreEqual(string s1, string s2)
		{
			// Null, empty and whitespace-only strings all equal each other. Other strings compare
			// by exact, case-sensitive Equals with no trimming, so "a" and " a" differ.
			if (string.IsNullOrWhiteSpace(s1))
			{
				if (string.IsNullOrWhiteSpace(s2))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (string.IsNullOrWhiteSpace(s2))
				{
					return false;
				}
				else
				{
					// since we are comparing strings, case matters.
					return s1.Equals(s2);
				}
			}
		}

		public static bool AreNotEqual(string s1, string s2)
		{
			return !UtilsType.AreEqual(s1, s2);
		}

		/// <summary>
		/// Compare two Nullable int values
		/// </summary>
		internal static bool AreEqual(int? int1, int? int2, bool treatNullAsZero)
		{
			// With treatNullAsZero, a null side becomes 0, so (null, 0) is equal. Without it, null
			// equals only null, and (null, 0) is unequal.
			if (treatNullAsZero)
			{
				if (!int1.HasValue)
				{
					int1 = 0;
				}

				if (!int2.HasValue)
				{
					int2 = 0;
				}
			}

			if (int1.HasValue)
			{
				if (int2.HasValue)
				{
					return int1.Equals(int2);
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (int2.HasValue)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Compare two Nullable int values
		/// </summary>
		public static bool AreNotEqual(int? int1, int? int2, bool treatNullAsZero)
		{
			return !UtilsType.AreEqual(int1, int2, treatNullAsZero);
		}

		/// <summary>
		/// Compare two Nullable long values
		/// </summary>
		internal static bool AreEqual(long? long1, long? long2, bool treatNullAsZero)
		{
			// Same rules as the int overload: null is replaced by 0 only when treatNullAsZero is
			// set.
			if (treatNullAsZero)
			{
				if (!long1.HasValue)
				{
					long1 = 0;
				}

				if (!long2.HasValue)
				{
					long2 = 0;
				}
			}

			if (long1.HasValue)
			{
				if (long2.HasValue)
				{
					return long1.Equals(long2);
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (long2.HasValue)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Compare two Nullable long values
		/// </summary>
		public static bool AreNotEqual(long? long1, long? long2, bool treatNullAsZero)
		{
			return !UtilsType.AreEqual(long1, long2, treatNullAsZero);
		}

		/// <summary>
		/// Compare two Nullable decimal values
		/// </summary>
		internal static bool AreEqual(decimal? dec1, decimal? dec2, bool treatNullAsZero)
		{
			if (treatNullAsZero)
			{
				if (!dec1.HasValue)
				{
					// new decimal() is zero, so a null side compares as 0, as in the int and long
					// overloads. Decimal equality ignores trailing zeros, so 1.0 and 1.00 are
					// equal.
					decimal dummy = new decimal();
					dec1 = dummy;
				}

				if (!dec2.HasValue)
				{
					decimal dummy = new decimal();
					dec2 = dummy;
				}
			}

			if (dec1.HasValue)
			{
				if (dec2.HasValue)
				{
					return dec1.Equals(dec2);
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (dec2.HasValue)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Compare two Nullable decimal values
		/// </summary>
		public static bool AreNotEqual(decimal? dec1, decimal? dec2, bool treatNullAsZero)
		{
			return !UtilsType.AreEqual(dec1, dec2, treatNullAsZero);
		}

		/// <summary>
		/// Compare two Nullable bool values
		/// </summary>
		public static bool AreEqual(bool? b1, bool? b2, bool defaultWhenNull)
		{
			// Nulls take defaultWhenNull before comparing, so (null, true) with defaultWhenNull
			// true is equal, and with false it is not.
			if (!b1.HasValue)
			{
				b1 = defaultWhenNull;
			}

			if (!b2.HasValue)
			{
				b2 = defaultWhenNull;
			}

			if (b1 == true && b2 == true)
			{
				return true;
			}
			else if (b1 == false && b2 == false)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Compare two Nullable bool values
		/// </summary>
		public static bool AreNotEqual(bool? b1, bool? b2, bool defaultWhenNull)
		{
			return !UtilsType.AreEqual(b1, b2, defaultWhenNull);
		}

		/// <summary>
		/// Compress string
		/// </summary>
		public static string CompressString(string text)
		{
			byte[] buffer = Encoding.UTF8.GetBytes(text);
			var memoryStream = new MemoryStream();
			// leaveOpen is true so memoryStream can still be read after the GZipStream is
			// disposed. The disposal must come first so that all compressed bytes are flushed.
			using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
				gZipStream.Write(buffer, 0, buffer.Length);

			memoryStream.Position = 0;

			var compressedData = new byte[memoryStream.Length];
			memoryStream.Read(compressedData, 0, compressedData.Length);

			// The result is a 4-byte prefix holding the uncompressed UTF-8 byte count in
			// BitConverter's machine byte order, followed by the GZip data, all Base64 encoded.
			// For "abc" the prefix holds 3.
			var gZipBuffer = new byte[compressedData.Length + 4];
			System.Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
			System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
			return Convert.ToBase64String(gZipBuffer);
		}

		/// <summary>
		/// Decompress a string
		/// </summary>
		public static string DecompressString(string base64EncodedGZIPString)
		{
			byte[] gZipBuffer = Convert.FromBase64String(base64EncodedGZIPString);
			using (var memoryStream = new MemoryStream())
			{
				// The prefix written by CompressString sizes the output buffer, so input from any
				// other source must carry the same layout.
				int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
				memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

				var buffer = new byte[dataLength];

				memoryStream.Position = 0;
				using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
				{
					int totalRead = 0;
					int read;
					// GZipStream may return fewer bytes than asked, so reading loops until the
					// buffer is full or the stream ends. If it ends early, the remaining bytes
					// stay zero.
					while (totalRead < buffer.Length && (read = gZipStream.Read(buffer, totalRead, buffer.Length - totalRead)) != 0)
					{
						totalRead += read;
					}
				}

				return Encoding.UTF8.GetString(buffer);
			}
		}
	}
}
