/*
 * Typed view of a panel's link items over the shared list; the collection editor reads this
 * indexer's return type to decide that Add creates a CoolBarItem, as EditorTests checks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Zenleno.Web.UI.Design;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// The link items of a panel.
    /// </summary>
    [
    Editor(typeof(BarCollectionEditor), typeof(UITypeEditor))
    ]
    public class CoolBarItemCollection : BarCollection
    {
        public CoolBarItemCollection(ArrayList items) : base(items)
        {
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
    }
}
