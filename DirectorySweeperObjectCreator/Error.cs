namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;

    /// <summary>
    /// Custom Error object
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Fields start empty rather than null, but the constructor overwrites them with whatever
        /// it is given, null included.
        /// </summary>
        private string _fileName = String.Empty;
        private string _error = String.Empty;

        /// <summary>
        /// Gets the ErrorCode property.
        /// </summary>
        public string ErrorCode
        {
            get { return _error; }
        }

        /// <summary>
        /// Gets the FileName property.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// The path comes first and the message second, the reverse of the
        /// SweeperDirectory.DeleteError delegate.
        /// </summary>
        public Error(String fileName, String error)
        {
            _fileName = fileName;
            _error = error;
        }
    }
    #endregion // snippet
}
