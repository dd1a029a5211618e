/*
 * Moves directory lists between three forms: a DirectoryList.txt file in the working directory,
 * DataTables with a DirectoryName string column, and Directories collections. The file holds one
 * directory path per line. SaveDirectories writes the lines in collection order, and
 * GetAllDirectories reads them back in that order. Each catch block rethrows the exception it
 * caught.
 */
namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;
    using System.Data;
    using System.IO;

    public class ObjectFactory
    {
        /// <summary>
        /// Fills a Directories collection of objects and returns it.
        /// Note that the entire DirectoryList.txt file is loaded into memory.
        /// </summary>
        public static Directories<SweeperDirectory> GetAllDirectories()
        {
            try
            {
                String[] lines;
                Directories<SweeperDirectory> allDirs = new Directories<SweeperDirectory>();
                // A missing file is created empty and an empty collection is returned. Otherwise
                // every line, blank ones included, becomes a SweeperDirectory, and a blank line
                // yields one with an empty name and a count of 1.
                if (!File.Exists("DirectoryList.txt"))
                {
                    File.Create("DirectoryList.txt").Close();
                }
                else
                {
                    lines = File.ReadAllLines("DirectoryList.txt");
                    for (int i = 0; i < lines.Length; i++)
                        allDirs.Add(new SweeperDirectory(lines[i]));
                }
                return allDirs;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes a Directories object to disk.
        /// </summary>
        public static void SaveDirectories(Directories<SweeperDirectory> directories)
        {
            try
            {
                if (!File.Exists("DirectoryList.txt"))
                {
                    File.Create("DirectoryList.txt").Close();
                }
                using StreamWriter newData = new StreamWriter("DirectoryList.txt", false);
                // The writer was opened with append set to false, so the file is replaced; each
                // name goes on its own line, and blank names become empty lines.
                for (int i = 0; i < directories.Count; i++)
                {
                    newData.WriteLine(directories[i].DirectoryName);
                }
                newData.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills a Directories collection of objects from a DataTable
        /// with the correct schema.
        /// </summary>
        public static Directories<SweeperDirectory> GetDirectoriesFromTable(DataTable table)
        {
            try
            {
                Directories<SweeperDirectory> directories = new Directories<SweeperDirectory>();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Cells are trimmed and blank ones skipped, so a DBNull cell, whose ToString
                    // is empty, adds nothing; a table without a DirectoryName column throws.
                    String name = table.Rows[i]["DirectoryName"].ToString().Trim();
                    if (name.Length > 0)
                    {
                        directories.Add(new SweeperDirectory(name));
                    }
                }
                return directories;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills a DataTable from a Directories object.
        /// </summary>
        public static DataTable GetTableFromDirectories(Directories<SweeperDirectory> directories)
        {
            try
            {
                DataTable table = new DataTable();
                table.Columns.Add("DirectoryName", Type.GetType("System.String"));
                table.AcceptChanges();
                for (int i = 0; i < directories.Count; i++)
                {
                    // Whitespace-only names are skipped, but kept names are stored untrimmed,
                    // unlike GetDirectoriesFromTable, which trims them.
                    if (directories[i].DirectoryName.Trim().Length > 0)
                    {
                        DataRow row = table.NewRow();
                        row["DirectoryName"] = directories[i].DirectoryName;
                        table.Rows.Add(row);
                        // Calling AcceptChanges after each added row leaves every row Unchanged,
                        // so the returned table reports no pending changes.
                        table.AcceptChanges();
                    }
                }
                return table;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
    #endregion // snippet
}
