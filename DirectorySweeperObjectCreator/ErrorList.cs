/*
 * Type-checked list that Directories uses to hold the Error objects reported while sweeping. Each
 * accessor forwards to the CollectionBase list, and Add, Insert, set and Remove all pass through
 * OnValidate first.
 */
namespace DirectorySweeperObjectCreator
{
    #region snippet

    using System;
    using System.Collections;

    /// <summary>
    /// Collection class for Error type; the casts here are to whatever type argument is supplied.
    /// </summary>
    public class ErrorList<T> : CollectionBase
    {
        public T this[int index]
        {
            get
            {
                // Stored items are always exactly Error, since OnValidate admits nothing else, so
                // this cast succeeds only when T is a type an Error converts to.
                return (T)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(T value)
        {
            return List.Add(value);
        }

        public int IndexOf(T value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, T value)
        {
            List.Insert(index, value);
        }

        public void Remove(T value)
        {
            List.Remove(value);
        }

        public bool Contains(T value)
        {
            return List.Contains(value);
        }

        protected override void OnInsert(int index, Object value)
        {
        }

        protected override void OnRemove(int index, Object value)
        {
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
        }

        protected override void OnValidate(Object value)
        {
            // The exact runtime type must match, so subclasses of Error are rejected with an
            // ArgumentException.
            if (value.GetType() != System.Type.GetType("DirectorySweeperObjectCreator.Error"))
                throw new ArgumentException("value must be of type DirectorySweeperObjectCreator.Error.", "value");
        }
    }
    #endregion // snippet
}
