using System;
using DirectorySweeperLogger;
using DirectorySweeperObjectCreator;
using DirectorySweeperSettings;

namespace DirectorySweeper
{
    /// <summary>
    /// Start of the Directory Sweeper: sweeps the folders listed in DirectoryList.txt of the
    /// working folder once and logs what could not be deleted to ErrorLog.txt.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Loads the folder list, sweeps it with the saved settings and logs every error.
        /// </summary>
        public static void Main()
        {
            Directories<SweeperDirectory> directories = ObjectFactory.GetAllDirectories();
            int swept = 0;
            directories.FileOrDirectorySwept += delegate { swept++; };
            directories.SweepAll(SweeperSettings.CleanSubDirectories);
            for (int i = 0; i < directories.Errors.Count; i++)
            {
                SweeperLogger.LogError(directories.Errors[i].FileName + ": " + directories.Errors[i].ErrorCode);
            }
            directories.Save();
            Console.WriteLine("{0} folders swept, {1} of {2} items, {3} errors written to ErrorLog.txt",
                directories.Count, swept, directories.DocumentFileCount, directories.Errors.Count);
        }
    }
}
