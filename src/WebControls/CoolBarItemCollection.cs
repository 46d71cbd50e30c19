using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Zenleno.Web.UI.Design;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// The link items of a panel, held in the list handed to the constructor.
    /// </summary>
    [
    Editor(typeof(BarCollectionEditor), typeof(UITypeEditor))
    ]
    public class CoolBarItemCollection : IList
    {
        private ArrayList _Items;

        public CoolBarItemCollection(ArrayList items)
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

        public CoolBarItem this[int index]
        {
            get
            {
                return (CoolBarItem)_Items[index];
            }
        }

        public void Add(CoolBarItem item)
        {
            _Items.Add(item);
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
        // through IList, so only CoolBarItem objects are taken.
        object IList.this[int index]
        {
            get
            {
                return _Items[index];
            }
            set
            {
                _Items[index] = (CoolBarItem)value;
            }
        }

        int IList.Add(object value)
        {
            return _Items.Add((CoolBarItem)value);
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
            _Items.Insert(index, (CoolBarItem)value);
        }

        void IList.Remove(object value)
        {
            _Items.Remove(value);
        }

        void IList.RemoveAt(int index)
        {
            _Items.RemoveAt(index);
        }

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

        object ICollection.SyncRoot
        {
            get
            {
                return _Items.SyncRoot;
            }
        }
    }
}
