using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Zenleno.Web.UI.WebControls;

namespace Zenleno.Web.UI.Design
{
	/// <summary>
	/// Picks the BackGroundPosition from a drop-down of nine buttons, in three rows (Top, Middle,
	/// Bottom) of three (Left, Center, Right).
	/// </summary>
	public class PositionEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;
		private object position = null;

		public PositionEditor()
		{

		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null)
			{
				return value;
			}
			// Closed without a click, the drop-down leaves the value it was given.
			position = value;
			Panel grid = new Panel();
			grid.Size = new Size(75, 75);
			// BackGroundPositions runs from TopLeft to BottomRight, row by row, so the button at
			// row r and column c stands for the value 3 * r + c.
			for (int i = 0; i < 9; i++)
			{
				Button button = new Button();
				button.Tag = (BackGroundPositions)i;
				button.Bounds = new Rectangle((i % 3) * 25, (i / 3) * 25, 25, 25);
				button.Click += new EventHandler(ButtonClick);
				grid.Controls.Add(button);
			}
			edSvc.DropDownControl(grid);
			grid.Dispose();
			return position;
		}

		private void ButtonClick(object sender, EventArgs e)
		{
			position = ((Button)sender).Tag;
			edSvc.CloseDropDown();
		}
	}
}
