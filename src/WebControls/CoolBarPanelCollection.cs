/*
 * Typed view of a bar's panels over the owner's list; this indexer's return type makes the
 * collection editor create CoolBarPanel objects, and Add appends, so panels render in the order
 * they were added.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Zenleno.Web.UI.Design;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// The panels of a PririNia bar.
    /// </summary>
    [
    Editor(typeof(BarCollectionEditor), typeof(UITypeEditor))
    ]
    public class CoolBarPanelCollection : BarCollection
    {
        public CoolBarPanelCollection(ArrayList items) : base(items)
        {
        }

        public CoolBarPanel this[int index]
        {
            get
            {
                return (CoolBarPanel)_Items[index];
            }
        }

        public void Add(CoolBarPanel panel)
        {
            _Items.Add(panel);
        }
    }
}
