/*
 * Holds SweeperDirectory objects, keeps a running total of their DocumentAndFileCount values, and
 * gathers what they report while sweeping. Add subscribes the collection to each directory's
 * deleteError and DirectoryOrFileSwept events, and Remove unsubscribes. Delete failures therefore
 * land in Errors as Error objects, and each progress tick is raised again as FileOrDirectorySwept.
 * SweepAll and Sweep clear Errors first, so Errors holds only the latest run.
 */
namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;
    using System.Collections;

    /// <summary>
    /// Collection class for SweeperDirectory type
    /// </summary>
    public class Directories<T> : CollectionBase
    {
        private ErrorList<Error> _errorList;
        /// <summary>
        /// Sum of the DocumentAndFileCount of each directory passed to Add, less those passed to
        /// Remove; each figure is fixed when that directory is constructed.
        /// </summary>
        private int _count;

        public ErrorList<Error> Errors
        {
            get { return _errorList; }
        }

        public int DocumentFileCount
        {
            get { return _count; }
        }

        /// <summary>
        /// Default constructor for Directories
        /// </summary>
        public Directories()
        {
            _errorList = new ErrorList<Error>();
            _count = 0;
        }

        /// <summary>
        /// Gets or sets a SweeperDirectory based on its position in the Directories collection.
        /// </summary>
        public SweeperDirectory this[int index]
        {
            get
            {
                return (List[index] as SweeperDirectory);
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Adds a SweeperDirectory to the collection and returns
        /// the position of the new item.
        /// </summary>
        public int Add(SweeperDirectory value)
        {
            // Handlers and the count are set up only here and undone only in Remove; storing
            // through the indexer or clearing the list touches neither.
            value.deleteError += new SweeperDirectory.DeleteError(Directories_deleteError);
            value.DirectoryOrFileSwept += new EventHandler(Directories_DirectoryOrFileSwept);
            _count += value.DocumentAndFileCount;
            return List.Add(value);
        }

        /// <summary>
        /// Removes the first occurrence of a SweeperDirectory from the collection.
        /// </summary>
        public void Remove(SweeperDirectory value)
        {
            // A new delegate instance still unsubscribes, because delegates compare equal by
            // target and method.
            value.deleteError -= new SweeperDirectory.DeleteError(Directories_deleteError);
            value.DirectoryOrFileSwept -= new EventHandler(Directories_DirectoryOrFileSwept);
            _count -= value.DocumentAndFileCount;
            // Clamped so that removing a directory that was never added cannot push the total
            // below zero; for example, 3 - 5 gives 0.
            if (_count < 0) _count = 0;
            List.Remove(value);
        }

        /// <summary>
        /// Returns true if the collection contains the given SweeperDirectory.
        /// </summary>
        public bool Contains(SweeperDirectory value)
        {
            return List.Contains(value);
        }

        public void SweepAll(bool sweepSubDirs)
        {
            _errorList.Clear();
            OnSweepStarted();
            // Directories are swept in list order. If one throws, such as the ArgumentException
            // that SweeperDirectory.Sweep lets through, the loop stops and SweepStopped is not
            // raised.
            for (int i = 0; i < List.Count; i++)
            {
                (List[i] as SweeperDirectory).Sweep(sweepSubDirs);
            }
            OnSweepStopped();
        }

        public void Sweep(SweeperDirectory value, bool sweepSubDirs)
        {
            // value need not be in the collection, but its errors and progress only reach this
            // collection if Add subscribed to it.
            _errorList.Clear();
            OnSweepStarted();
            value.Sweep(sweepSubDirs);
            OnSweepStopped();
        }

        /// <summary>
        /// Only calls each directory's Save, which clears its backup path and transaction flag;
        /// writing the list to disk is done by ObjectFactory.SaveDirectories.
        /// </summary>
        public void Save()
        {
            for (int i = 0; i < List.Count; i++)
            {
                (List[i] as SweeperDirectory).Save();
            }
        }

        protected override void OnValidate(Object value)
        {
            // Only the exact SweeperDirectory type passes, so derived types are rejected.
            if (value.GetType() != System.Type.GetType("DirectorySweeperObjectCreator.SweeperDirectory"))
                throw new ArgumentException("value must be of type DirectorySweeperObjectCreator.SweeperDirectory.", "value");
        }

        protected void Directories_deleteError(String error, String location)
        {
            // SweeperDirectory raises deleteError as (error, location), so the location becomes
            // the Error's FileName and the message its ErrorCode.
            _errorList.Add(new Error(location, error));
        }

        protected void Directories_DirectoryOrFileSwept(object sender, EventArgs e)
        {
            OnFileOrDirectorySwept();
        }

        #region Directory sweep events

        public event EventHandler SweepStarted;
        public event EventHandler SweepStopped;
        public event EventHandler FileOrDirectorySwept;

        protected virtual void OnSweepStarted()
        {
            if (this.SweepStarted != null)
                this.SweepStarted(this, new EventArgs());
        }

        protected virtual void OnSweepStopped()
        {
            if (this.SweepStopped != null)
                this.SweepStopped(this, new EventArgs());
        }

        protected virtual void OnFileOrDirectorySwept()
        {
            if (this.FileOrDirectorySwept != null)
                this.FileOrDirectorySwept(this, new EventArgs());
        }

        #endregion  // end Directory sweep events
    }
    #endregion // snippet
}
