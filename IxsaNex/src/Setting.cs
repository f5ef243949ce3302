namespace IxsaNex
{
    /// <summary>
    /// Reads and writes settings as "Key=Value" lines in IxsaNex.ini, resolved against the
    /// working directory. Writes need OpenWriter before WriteValue and CloseWriter afterwards,
    /// because m_TW stays null until OpenWriter runs.
    /// </summary>
    public class Setting
    {
        private TReader m_TR;
        private TWriter m_TW;
        private string m_PathName = "./";
        private string m_FileName = "IxsaNex.ini";

        public Setting()
        {
        }

        /// <summary>
        /// pathName is the folder, with its trailing separator, that IxsaNex.ini is read from.
        /// </summary>
        public Setting(string pathName)
        {
            m_PathName = pathName;
        }

        /// <summary>
        /// write Value
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void WriteValue(string Key, string Value)
        {
            WriteParameter(Key, Value);
        }
        
        /// <summary>
        /// read Value
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string ReadValue(string Key)
        {
            return ReadParameter(Key);
        }

        /// <summary>
        /// Opens Reader
        /// </summary>
        /// <returns></returns>
        private bool OpenReader()
        {
            // A missing file returns false, so ReadParameter returns "" rather than throwing.
            if (System.IO.File.Exists(m_FileName))
            {
                m_TR = new TReader(m_PathName + m_FileName);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// close Reader
        /// </summary>
        private void CloseReader()
        {
            if (m_TR != null)
            {
                m_TR.close();
            }
        }

        /// <summary>
        /// read ini parameter
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        private string ReadParameter(string Key)
        {
            string line = "";
            string returnString = "";
            int index = 0;

            if (OpenReader() == true)//Open file for Read
            {
                while (m_TR.peek() >= 0)//till the end of the file
                {
                    line = m_TR.readaline();//Read from reader;
                    // Matches only when the line starts with Key and its "=" separator, so a
                    // longer key that begins with Key, or a value that holds Key, is no match.
                    index = line.IndexOf(Key + "=");
                    if (index == 0)
                    {
                        // Skips the key and the separator after it, so "Timer=500" with Key
                        // "Timer" yields "500".
                        returnString = line.Substring(Key.Length + 1);
                        // The first matching line wins, and any later duplicates of the key are
                        // ignored.
                        break;
                    }
                }
                CloseReader();
            }

            // This is "" when the file or the key is absent, so callers cannot tell a missing key
            // from an empty value.
            return returnString;
        }
        
        /// <summary>
        /// Opens Writer
        /// </summary>
        public void OpenWriter()
        {
            m_TW = new TWriter(m_FileName);
        }

        /// <summary>
        /// write ini parameter
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        private void WriteParameter(string Key, string Value)
        {
            // This throws if OpenWriter has not been called first.
            m_TW.writealine(Key + "=" + Value);
        }

        /// <summary>
        /// close Writer
        /// </summary>
        public void CloseWriter()
        {
            m_TW.close();
        }
    }
}
