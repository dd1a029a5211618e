using System;
using System.IO;
using System.Text;


namespace DirectorySweeperLogger
{
    /// <summary>
    /// Static logger appending dated error entries to ErrorLog.txt, a relative path resolved
    /// against the process's current working directory.
    /// </summary>
    public class SweeperLogger
    {
        /// <summary>
        /// Writes the error messag given as parameter to the error log file
        /// </summary>
        /// <param name="error"></param>
        public static void LogError(String error)
        {
            //We initialize the return string as empty.If we then return without
            //writing to the log file,nothing gets written
            string logText = String.Empty;
            try
            {
                //Check if the ErrorLog.txt file exists. If not,create it
                if (!File.Exists("ErrorLog.txt"))
                {
                    // Close the handle from File.Create at once, since the open stream would
                    // otherwise block the StreamWriter below from opening the file.
                    File.Create("ErrorLog.txt").Close();
                }

                //Get the current date
                logText = DateTime.Now.ToLongDateString();
                // Each entry is date, message, then a blank line separating entries.
                logText += "\r\n";
                logText += error;
                logText += "\r\n\r\n";
                //Creates a StreamWriter. ALl the content is in Unicode
                using StreamWriter errorFileWriter =
                    new StreamWriter("ErrorLog.txt", true, Encoding.Unicode);
                errorFileWriter.Write(logText);
                errorFileWriter.Flush();
                // The using declaration closes the file even if Write or Flush throws.
                errorFileWriter.Close();

            }
            catch (Exception)
            {
                //Do Nothing
            }
        }
    }
}
