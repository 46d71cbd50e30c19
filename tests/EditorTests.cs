/*
 * Checks the design-time editors outside any designer. The collection editor is found through the
 * same type descriptors a property grid uses, and its protected members are called by reflection.
 * A small class plays the drop-down host for the position editor and can click one of its buttons.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;
using Zenleno.Web.UI.Design;
using Zenleno.Web.UI.WebControls;
using Bar = Zenleno.Web.UI.WebControls.PririNia;

namespace PririNia.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Looks the method up on the runtime type with NonPublic, so protected members inherited
        /// from CollectionEditor are found as well.
        /// </summary>
        static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        // What the editor's Add button makes: an instance of the type the collection's indexer gives.
        static object Create(BarCollectionEditor editor)
        {
            object type = typeof(CollectionEditor).GetProperty("CollectionItemType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor, null);
            return Call(editor, "CreateInstance", type);
        }

        [Fact]
        public void CollectionEditorMakesAndStoresPanelsAndItems()
        {
            Bar bar = new Bar();
            BarCollectionEditor panels = Assert.IsType<BarCollectionEditor>(TypeDescriptor.GetProperties(bar)["Panels"].GetEditor(typeof(UITypeEditor)));
            CoolBarPanel panel = Assert.IsType<CoolBarPanel>(Create(panels));
            // SetItems writes the edited array back into the collection through its IList members;
            // afterwards the new panel is the first entry in Panels.
            Call(panels, "SetItems", bar.Panels, new object[] { panel });
            Assert.Same(panel, bar.Panels[0]);

            BarCollectionEditor items = Assert.IsType<BarCollectionEditor>(TypeDescriptor.GetProperties(panel)["Items"].GetEditor(typeof(UITypeEditor)));
            // The panel's Items property gets its own editor, and that editor makes items rather
            // than panels.
            Assert.IsType<CoolBarItem>(Create(items));
        }

        // The property grid's drop-down service: it shows the control and, where asked, clicks one
        // of its buttons.
        class DropDown : IServiceProvider, IWindowsFormsEditorService
        {
            public object Click;
            public bool Closed;
            public object GetService(Type serviceType)
            {
                // Only the editor service is offered; any other request gets null.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }
            public void DropDownControl(Control control)
            {
                foreach (Control button in control.Controls)
                {
                    // With Click left null, no Tag matches, so nothing is clicked and the
                    // drop-down returns as if it had been closed without a choice.
                    if (button.Tag.Equals(Click))
                    {
                        ((Button)button).PerformClick();
                    }
                }
            }
            public void CloseDropDown()
            {
                Closed = true;
            }
            public DialogResult ShowDialog(Form dialog)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void PositionEditorReturnsTheClickedPosition()
        {
            PositionEditor editor = Assert.IsType<PositionEditor>(TypeDescriptor.GetProperties(typeof(Bar))["BackGroundPosition"].GetEditor(typeof(UITypeEditor)));
            Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(null));
            DropDown service = new DropDown();
            service.Click = BackGroundPositions.BottomCenter;
            // Clicking BottomCenter replaces the TopLeft passed in and closes the drop-down.
            Assert.Equal(BackGroundPositions.BottomCenter, editor.EditValue(null, service, BackGroundPositions.TopLeft));
            Assert.True(service.Closed);
            service = new DropDown();
            // With no click, the value given is returned unchanged and CloseDropDown is never
            // called.
            Assert.Equal(BackGroundPositions.MiddleRight, editor.EditValue(null, service, BackGroundPositions.MiddleRight));
            Assert.False(service.Closed);
        }
    }
}
