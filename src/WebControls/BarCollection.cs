/*
 * Gives the panel and item collections one list implementation that forwards every operation to an
 * ArrayList handed in by the owner, so the owner and the collection share a single store. The
 * subclasses add a typed indexer and a typed Add. The untyped IList and ICollection members are
 * implemented explicitly, so callers reach them only through those interfaces, which is how the
 * designer's collection editor uses them. Index bounds and errors come from ArrayList itself.
 */
using System;
using System.Collections;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// The list behind CoolBarPanelCollection and CoolBarItemCollection, held in the ArrayList
    /// handed to the constructor.
    /// </summary>
    public abstract class BarCollection : IList
    {
        /// <summary>
        /// Shared with the subclasses, whose typed indexers cast its elements; the owner may hold
        /// its own reference to the same list.
        /// </summary>
        protected ArrayList _Items;

        /// <summary>
        /// Stores the list without copying it, so a change made through the owner's reference or
        /// through this collection is seen by both.
        /// </summary>
        protected BarCollection(ArrayList items)
        {
            _Items = items;
        }

        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }

        public void Clear()
        {
            _Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        // The collection editor reads the edited items through ICollection and writes them back
        // through IList.
        object IList.this[int index]
        {
            get
            {
                return _Items[index];
            }
            set
            {
                _Items[index] = value;
            }
        }

        int IList.Add(object value)
        {
            return _Items.Add(value);
        }

        bool IList.Contains(object value)
        {
            return _Items.Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return _Items.IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            _Items.Insert(index, value);
        }

        void IList.Remove(object value)
        {
            _Items.Remove(value);
        }

        void IList.RemoveAt(int index)
        {
            _Items.RemoveAt(index);
        }

        /// <summary>
        /// Together with IsReadOnly, reports a growable, writable list, which matches the ArrayList
        /// underneath.
        /// </summary>
        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            _Items.CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the underlying list's lock object, so locking on either one guards the same
        /// store.
        /// </summary>
        object ICollection.SyncRoot
        {
            get
            {
                return _Items.SyncRoot;
            }
        }
    }
}
