/*
 * Checks how ObjectFactory moves folder names between DirectoryList.txt in the working folder, a
 * Directories collection and a DataTable with a DirectoryName column. Reading and saving the file
 * keep line order, and a folder that does not exist still becomes an entry. Turning directories
 * into a table drops blank names. Turning a table into directories also trims names.
 */
using System.Data;
using System.IO;
using System.Linq;
using DirectorySweeperObjectCreator;
using Xunit;

namespace DirectorySweeper.Tests
{
    public class ObjectFactoryTests : WorkingFolderTest
    {
        [Fact]
        public void GetAllDirectories_WithoutList_CreatesEmptyList()
        {
            // With no list present, the call writes an empty DirectoryList.txt instead of failing.
            Assert.Empty(ObjectFactory.GetAllDirectories());
            Assert.Equal(0, new FileInfo("DirectoryList.txt").Length);
        }

        [Fact]
        public void GetAllDirectories_GivesEntryPerLineAndSumsCounts()
        {
            // One real folder and one that does not exist, so the count includes an entry for a
            // missing path.
            string[] lines = { MakeFolder("a", 2, 1), Path.Combine(Root, "missing") };
            File.WriteAllLines("DirectoryList.txt", lines);

            Directories<SweeperDirectory> directories = ObjectFactory.GetAllDirectories();

            Assert.Equal(lines, Names(directories));
            // The folder, its two files and its subfolder, plus one for the missing folder.
            Assert.Equal(5, directories.DocumentFileCount);
        }

        [Fact]
        public void SaveDirectories_OverwritesListWithCurrentNamesInOrder()
        {
            // The names need not exist, since only the list file is read and written.
            File.WriteAllLines("DirectoryList.txt", new[] { "one", "two", "three" });
            Directories<SweeperDirectory> directories = ObjectFactory.GetAllDirectories();
            // Dropping the first entry and adding one at the end shows that saving follows the
            // collection's current order.
            directories.Remove(directories[0]);
            directories.Add(new SweeperDirectory("four"));

            ObjectFactory.SaveDirectories(directories);

            string[] expected = { "two", "three", "four" };
            Assert.Equal(expected, File.ReadAllLines("DirectoryList.txt"));
            // Reloading the saved file gives back the same names.
            Assert.Equal(expected, Names(ObjectFactory.GetAllDirectories()));
        }

        [Fact]
        public void GetTableFromDirectories_LeavesOutBlankNames()
        {
            Directories<SweeperDirectory> directories = new Directories<SweeperDirectory>();
            directories.Add(new SweeperDirectory("a"));
            // A name made only of spaces counts as blank.
            directories.Add(new SweeperDirectory("  "));
            directories.Add(new SweeperDirectory("b"));

            DataTable table = ObjectFactory.GetTableFromDirectories(directories);

            Assert.Equal(new[] { "a", "b" }, table.Rows.Cast<DataRow>().Select(r => r["DirectoryName"]));
        }

        [Fact]
        public void GetDirectoriesFromTable_TrimsNamesAndSkipsBlankRows()
        {
            DataTable table = new DataTable();
            table.Columns.Add("DirectoryName", typeof(string));
            // The spaces around the name show the trimming.
            table.Rows.Add(" a ");
            table.Rows.Add("   ");
            table.Rows.Add("b");

            Assert.Equal(new[] { "a", "b" }, Names(ObjectFactory.GetDirectoriesFromTable(table)));
        }
    }
}
