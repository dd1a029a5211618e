namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;
    using System.Collections;

    /// <summary>
    /// The type parameter is named Error and hides the Error class, so the casts here are to
    /// whatever type argument is supplied.
    /// </summary>
    public class ErrorList<Error> : CollectionBase
    {
        public Error this[int index]
        {
            get
            {
                return (Error)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(Error value)
        {
            return List.Add(value);
        }

        public int IndexOf(Error value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, Error value)
        {
            List.Insert(index, value);
        }

        public void Remove(Error value)
        {
            List.Remove(value);
        }

        public bool Contains(Error value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// These hooks do nothing and leave CollectionBase's default behaviour in place.
        /// </summary>
        protected override void OnInsert(int index, Object value)
        {
        }

        protected override void OnRemove(int index, Object value)
        {
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
        }

        /// <summary>
        /// Only instances of the concrete Error class pass, whatever the type argument is; null
        /// throws NullReferenceException.
        /// </summary>
        protected override void OnValidate(Object value)
        {
            if (value.GetType() != System.Type.GetType("DirectorySweeperObjectCreator.Error"))
                throw new ArgumentException("value must be of type DirectorySweeperObjectCreator.Error.", "value");
        }
    }
    #endregion // snippet
}
