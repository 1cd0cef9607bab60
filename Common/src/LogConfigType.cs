/*
 * Holds the log file path and how many entries are buffered before they are written to the file.
 */
namespace Common
{
    using Common.DataObject;

	public class LogConfigType
	{
        /// <summary>
        /// Defaults to 1, so each logged entry is committed to the file right away.
        /// </summary>
        private int _bufferSize = 1;
        private string _logFileName;

        
        public string LogFileName
        {
            set
            {
                _logFileName = value;
            }
            get
            {
                return _logFileName;
            }
        }


        public int BufferSize
        {
            set
            {
                _bufferSize = value;
            }
            get
            {
                return _bufferSize;
            }
        }
    }
}
