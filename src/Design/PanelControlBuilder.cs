using System;
using Zenleno.Web.UI.WebControls;

namespace Zenleno.Web.UI.Design
{
	/// <summary>
	/// Parses the CoolBarPanel tags inside a PririNia bar.
	/// </summary>
	public class PanelControlBuilder : FilterControlBuilder
	{
		public PanelControlBuilder()
		{

		}

		protected override void FillTagTypeTable()
		{
			Add("CoolBarPanel", typeof(CoolBarPanel));
		}
	}
}
