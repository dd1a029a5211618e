/*
 * Runs Main end to end on a list naming one real folder and one missing folder. It then checks the
 * emptied files, the kept subfolder and the logged error line.
 */
using System.IO;
using System.Text;
using Xunit;

namespace DirectorySweeper.Tests
{
    public class ProgramTests : WorkingFolderTest
    {
        [Fact]
        public void Main_SweepsListedFolderAndLogsMissingOne()
        {
            string folder = MakeFolder("target", 2, 1);
            string missing = Path.Combine(Root, "missing");
            File.WriteAllLines("DirectoryList.txt", new[] { folder, missing });

            Program.Main();

            Assert.Empty(Directory.GetFiles(folder));
            // App.config leaves CleanSubdirectories False.
            Assert.Single(Directory.GetDirectories(folder));
            // The entry is the folder name, a colon and the error code, read as UTF-16.
            Assert.Contains(missing + ": Directory does not exist", File.ReadAllText("ErrorLog.txt", Encoding.Unicode));
        }
    }
}
