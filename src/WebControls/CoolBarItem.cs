/*
 * Holds the settings of one link item as plain properties, with no checks and no rendering of its
 * own. The bar turns them into script, and the tests show unset strings there becoming
 * placeholders such as '#'. Deriving from Control lets the page parser create an item from a tag
 * inside a panel and set these properties from the tag's attributes. The Category, Description and
 * DefaultValue attributes only shape how the designer's property grid lists and persists the
 * properties.
 */
using System;
using System.Web.UI;
using System.ComponentModel;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// A link item of a panel: its text, address, target window and pictures.
    /// </summary>
    [
    Designer(typeof(Zenleno.Web.UI.Design.BarItemDesign))
    ]
    public class CoolBarItem : Control
    {
        /// <summary>
        /// Every string field starts as null; the bar, not this class, decides what an unset value
        /// renders as.
        /// </summary>
        private string _Value;
        private string _Url;
        private string _Target;
        private string _BigImageUrl;
        private string _SmallImageUrl;
        /// <summary>
        /// Starts at Big, the value that DefaultValue names, so the designer treats Big as
        /// unchanged and leaves it out of the markup.
        /// </summary>
        private ImageStyle _ImageStyle = ImageStyle.Big;

        public CoolBarItem()
        {
        }

        [
        Category("Data"),
        Description("The item's text")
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

        [
        Category("Data"),
        Description("The address the item links to")
        ]
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }

        [
        Category("Data"),
        Description("The window the link opens in")
        ]
        public string Target
        {
            get
            {
                return _Target;
            }
            set
            {
                _Target = value;
            }
        }

        [
        Category("Data"),
        Description("The picture shown above the text in the big style")
        ]
        public string BigImageUrl
        {
            get
            {
                return _BigImageUrl;
            }
            set
            {
                _BigImageUrl = value;
            }
        }

        /// <summary>
        /// Used when ImageStyle is Small; in the rendered script call it is the second picture
        /// argument, after BigImageUrl.
        /// </summary>
        [
        Category("Data"),
        Description("The picture shown beside the text in the small style")
        ]
        public string SmallImageUrl
        {
            get
            {
                return _SmallImageUrl;
            }
            set
            {
                _SmallImageUrl = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(ImageStyle.Big),
        Description("Which picture the item shows")
        ]
        public ImageStyle ImageStyle
        {
            get
            {
                return _ImageStyle;
            }
            set
            {
                _ImageStyle = value;
            }
        }
    }
}
