/*
 * Holds a panel's title and its link items, which arrive either from nested tags during parsing or
 * from code through Items. The constructor creates the ArrayList and wraps it, so Items returns
 * the same collection for the panel's whole life.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.ComponentModel;
using Zenleno.Web.UI.Design;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// A sliding panel of the bar: its title and its link items.
    /// </summary>
    [
    ControlBuilder(typeof(BarItemControlBuilder))
    ]
    public class CoolBarPanel : Control
    {
        private string _Value;
        private ArrayList itemArray = null;
        private CoolBarItemCollection _Items;

        public CoolBarPanel()
        {
            itemArray = new ArrayList();
            _Items = new CoolBarItemCollection(itemArray);
        }

        [
        Category("Data"),
        Description("The panel's title")
        ]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// Persisted as inner content, so the designer writes the items as nested tags between the
        /// panel's tags rather than as an attribute.
        /// </summary>
        [
        Category("Data"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerDefaultProperty),
        MergableProperty(false)
        ]
        public CoolBarItemCollection Items
        {
            get
            {
                return _Items;
            }
        }

        /// <summary>
        /// add each parsed item to Items
        /// </summary>
        /// <param name="obj">parsing child</param>
        protected override void AddParsedSubObject(object obj)
        {
            // The base method is not called, so parsed items go only into Items and never into
            // Controls, and any other parsed object is dropped here.
            if (obj is CoolBarItem)
            {
                _Items.Add((CoolBarItem)obj);
            }
        }
    }
}
