namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;
    using System.IO;

    /// <summary>
    /// Represents a directory whose files and sub directories can be swept.  Delete errors
    /// are passed to a multicast event.
    /// </summary>
    public class SweeperDirectory
    {
        private String _directory;
        private String _backupDirectory;
        private Int32 _count;
        /// <summary>
        /// Save resets this and _backupDirectory, but nothing else shown reads them.
        /// </summary>
        private Boolean _inTxn;

        public String DirectoryName
        {
            get 
            {
                return _directory; 
            }
            set
            {
                _directory = value; 
            }
        }

        public Int32 DocumentAndFileCount
        {
            get
            {
                return _count; 
            }
        }

        /// <summary>
        /// Constructor for SweeperDirectory object.
        /// </summary>
        public SweeperDirectory(String directory)
        {
            // Any failure while reading the folder leaves the object with an empty name and a
            // count of 1, so a bad path never stops a list from loading.
            try
            {
                _directory = directory;
                _count = GetDocumentFileCount();
            }
            catch (Exception)
            {
                _count = 1;
                _backupDirectory = _directory = String.Empty;
            }
        }

        /// <summary>
        /// Removes all files from the directory.  Optionally wipes sub dirs too.
        /// </summary>
        public void Sweep(Boolean cleanSubDirs)
        {
            try
            {
                // A missing folder is reported once, as one progress tick and one error, and
                // nothing more is done.
                if (!Directory.Exists(_directory))
                {
                    OnDeleteError(_directory, "Directory does not exist");
                    OnDirectoryOrFileSwept();
                }
                else
                {
                    DirectoryInfo info = new DirectoryInfo(_directory);

                    // Sweep this directory.  
                    FileInfo[] filesToSweep = info.GetFiles();
                    for (int i = 0; i < filesToSweep.Length; i++)
                    {
                        // The file can vanish between listing and deletion; that is reported as an
                        // error but still counted as a tick.
                        if (filesToSweep[i].Exists)
                        {
                            try
                            {
                                // Progress fires before the delete, so the tick count matches the
                                // items attempted, failed ones included.
                                OnDirectoryOrFileSwept();
                                filesToSweep[i].Delete();
                            }
                            catch (Exception e)
                            {
                                OnDeleteError(filesToSweep[i].FullName, e.Message);
                            }
                        }
                        else
                        {
                            OnDirectoryOrFileSwept();
                            OnDeleteError(filesToSweep[i].FullName, "File does not exist");
                        }

                    }

                    // Clean sub folders too if requested.
                    if (cleanSubDirs)
                    {
                        // Subfolders are listed only after the files are gone and are each deleted
                        // recursively in one call, so their contents tick once per subfolder.
                        DirectoryInfo[] dirsToSweep = info.GetDirectories();
                        for (int i = 0; i < dirsToSweep.Length; i++)
                        {
                            if (System.IO.Directory.Exists(dirsToSweep[i].FullName))
                            {
                                try
                                {
                                    OnDirectoryOrFileSwept();
                                    dirsToSweep[i].Delete(true);
                                }
                                catch (Exception e)
                                {
                                    OnDeleteError(dirsToSweep[i].FullName, e.Message);
                                }
                            }
                            else
                            {
                                OnDirectoryOrFileSwept();
                                OnDeleteError(dirsToSweep[i].FullName, "Directory does not exist");
                            }
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                // ArgumentException, such as an empty or malformed path, reaches the caller; any
                // other failure outside the per-item handlers, such as a folder that can't be
                // listed, ends the sweep with one error and one progress tick.
                throw;
            }
            catch (Exception e)
            {
                OnDeleteError(_directory, e.Message);
                OnDirectoryOrFileSwept();
            }
        }

        /// <summary>
        /// Finalizes the transaction.
        /// </summary>
        public void Save()
        {
            _backupDirectory = String.Empty;
            _inTxn = false;
        }

        #region Error and event handlers

        /// <summary>
        /// The message is the first argument and the path the second; OnDeleteError takes them the
        /// other way round.
        /// </summary>
        public delegate void DeleteError(String error, String location);

        public event DeleteError deleteError;
        public event EventHandler DirectoryOrFileSwept;

        /// <summary>
        /// Fires when files can't be deleted.
        /// </summary>
        protected virtual void OnDeleteError(String location, String error)
        {
            if (deleteError != null)
                deleteError(error, location);
        }

        /// <summary>
        /// Fires for each directory or file being swept.
        /// </summary>
        protected virtual void OnDirectoryOrFileSwept()
        {
            if (this.DirectoryOrFileSwept != null)
                this.DirectoryOrFileSwept(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Gets the number of documents and files contained in the primary document directory.
        /// </summary>
        private Int32 GetDocumentFileCount()
        {
            try
            {
                // The count is the folder plus its direct files and subfolders, without recursion:
                // 4 files and 1 subfolder give 6; a missing or unreadable folder gives 1.
                Int32 count = 1;  // Directory itself is one "object"
                if (!System.IO.Directory.Exists(_directory)) return count;
                DirectoryInfo info = new DirectoryInfo(_directory);
                count += info.GetFiles().Length;
                count += info.GetDirectories().Length;
                return count;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
    #endregion // snippet
}
