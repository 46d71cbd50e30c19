/*
 * Gives each newly placed CoolBarItem a default Value, numbered in sequence.
 */
namespace Zenleno.Web.UI.Design 
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Web.UI.Design.WebControls;

	public class BarItemDesign : ControlDesigner 
	{
		/// <summary>
		/// Static, so one counter is shared by every designer instance.
		/// </summary>
		public static int itemNum = 0;
		public BarItemDesign()
		{

		}

		public override void OnSetComponentDefaults() 
		{
			Zenleno.Web.UI.WebControls.CoolBarItem item = (Zenleno.Web.UI.WebControls.CoolBarItem )this.Component;
			base.OnSetComponentDefaults();			
			// Pre-increment means the first item gets "barItem1".
			item.Value = "barItem"+ ++itemNum;
		}
	}
}
