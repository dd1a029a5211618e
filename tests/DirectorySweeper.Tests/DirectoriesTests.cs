/*
 * Checks the Directories collection against real folders built in the temporary working folder. It
 * covers the order and number of sweep events, how the subfolder flag changes what is deleted, and
 * how a missing folder is reported. It also covers sweeping a single entry, the item count as
 * entries are added and removed, and type checks on both collections. xUnit builds a new test
 * object for each test, so the field gives each test an empty collection with no handlers or
 * errors carried over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DirectorySweeperObjectCreator;
using Xunit;

namespace DirectorySweeper.Tests
{
    public class DirectoriesTests : WorkingFolderTest
    {
        private readonly Directories<SweeperDirectory> _directories = new Directories<SweeperDirectory>();

        [Fact]
        public void SweepAll_DeletesFilesAndOnlyWithFlagSubfolders_TickingBetweenStartAndStop()
        {
            // Two files plus one subfolder holding one file, so the event count shows what each
            // sweep touched.
            string folder = MakeFolder("a", 2, 1);
            _directories.Add(new SweeperDirectory(folder));
            List<string> events = new List<string>();
            _directories.SweepStarted += delegate { events.Add("start"); };
            _directories.FileOrDirectorySwept += delegate { events.Add("tick"); };
            _directories.SweepStopped += delegate { events.Add("stop"); };

            _directories.SweepAll(false);

            // Two ticks match the two files, so the subfolder is not swept while the flag is
            // false.
            Assert.Equal(new[] { "start", "tick", "tick", "stop" }, events);
            Assert.Empty(Directory.GetFiles(folder));
            Assert.Single(Directory.GetDirectories(folder));

            // The handlers stay attached, so the list is cleared before the second sweep.
            events.Clear();
            _directories.SweepAll(true);

            // Only the subfolder remains, so there is one tick, and with the flag true it goes
            // along with its inner file.
            Assert.Equal(new[] { "start", "tick", "stop" }, events);
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void SweepAll_MissingFolderGivesOneErrorEachSweep()
        {
            string missing = Path.Combine(Root, "missing");
            _directories.Add(new SweeperDirectory(missing));

            _directories.SweepAll(false);
            _directories.SweepAll(false);

            // After two sweeps Errors still holds exactly one entry, so repeating the same missing
            // folder does not pile up in the list.
            Error error = (Error)Assert.Single(_directories.Errors);
            Assert.Equal(missing, error.FileName);
            Assert.Equal("Directory does not exist", error.ErrorCode);
        }

        [Fact]
        public void Sweep_EmptiesOnlyTheGivenFolder()
        {
            string first = MakeFolder("a", 1, 0);
            string second = MakeFolder("b", 1, 0);
            _directories.Add(new SweeperDirectory(first));
            _directories.Add(new SweeperDirectory(second));

            // The entry is reached through the indexer, and the second folder's file must survive.
            _directories.Sweep(_directories[0], false);

            Assert.Empty(Directory.GetFiles(first));
            Assert.Single(Directory.GetFiles(second));
        }

        [Fact]
        public void AddAndRemove_MoveCountAndContains()
        {
            SweeperDirectory directory = new SweeperDirectory(MakeFolder("a", 2, 0));

            _directories.Add(directory);
            Assert.True(_directories.Contains(directory));
            // Three is the folder plus its two files, and removing the entry takes the same three
            // back off.
            Assert.Equal(3, _directories.DocumentFileCount);

            _directories.Remove(directory);
            Assert.False(_directories.Contains(directory));
            Assert.Equal(0, _directories.DocumentFileCount);
        }

        [Fact]
        public void Collections_RefuseOtherTypes()
        {
            // The collection takes SweeperDirectory itself but not a subclass, and ErrorList
            // refuses a non-error even when its type argument is object.
            Assert.Throws<ArgumentException>(() => _directories.Add(new DerivedDirectory("a")));
            Assert.Throws<ArgumentException>(() => new ErrorList<object>().Add("not an error"));
        }

        /// <summary>
        /// Exists only to give Add an instance whose runtime type differs from the element type.
        /// </summary>
        private class DerivedDirectory : SweeperDirectory
        {
            public DerivedDirectory(string directory) : base(directory)
            {
            }
        }
    }
}
