using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DirectorySweeperObjectCreator;
using Xunit;

// Every job reads and writes files in the working folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DirectorySweeper.Tests
{
    /// <summary>
    /// Runs each test in a fresh temporary working folder and puts the previous one back after it.
    /// </summary>
    public abstract class WorkingFolderTest : IDisposable
    {
        private readonly string _previous = Environment.CurrentDirectory;
        protected readonly string Root = Directory.CreateTempSubdirectory("sweeper").FullName;

        protected WorkingFolderTest()
        {
            Environment.CurrentDirectory = Root;
        }

        /// <summary>
        /// Creates a folder under Root holding the given number of files and of subfolders, each
        /// subfolder holding one file.
        /// </summary>
        protected string MakeFolder(string name, int files, int subfolders)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
            for (int i = 0; i < files; i++)
            {
                File.WriteAllText(Path.Combine(folder, "file" + i + ".txt"), "x");
            }
            for (int i = 0; i < subfolders; i++)
            {
                string sub = Directory.CreateDirectory(Path.Combine(folder, "sub" + i)).FullName;
                File.WriteAllText(Path.Combine(sub, "inner.txt"), "x");
            }
            return folder;
        }

        protected static IEnumerable<string> Names(Directories<SweeperDirectory> directories)
        {
            return directories.Cast<SweeperDirectory>().Select(d => d.DirectoryName);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previous;
            Directory.Delete(Root, true);
        }
    }
}
