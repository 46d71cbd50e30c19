/*
 * Parses the child tags of a bar item, mapping only "coolbaritem" (any case, any prefix) to
 * CoolBarItem and rejecting non-whitespace text between tags.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Security.Permissions;
using Zenleno.Web.UI.WebControls;

namespace Zenleno.Web.UI.Design
{

	/// <summary>
	/// Summary description for BarItemControlBuilder.
	/// </summary>
	public class BarItemControlBuilder : ControlBuilder
	{
		public BarItemControlBuilder()
		{

		}

		public override Type GetChildControlType(string tagName, IDictionary attribs)
		{
			Type t = base.GetChildControlType(tagName, attribs);
			if (t != null)
			{
				return t;
			}
			// Example: "cc:CoolBarItem" lowercases to "cc:coolbaritem", the colon is at index 2,
			// and Substring(3, 11) leaves "coolbaritem".
			string type = tagName.ToLowerInvariant();
			// strip prefix if any
			int index = type.IndexOf(':');
			if (index >= 0 && index < type.Length + 1)
			{
				type = type.Substring(index + 1, type.Length - index - 1);
			}

			switch (type)
			{
				case "coolbaritem":
					return typeof(CoolBarItem);
				default:
				// Any other tag that the base builder cannot resolve fails the page parse.
				throw new Exception("No Type was found");
			}
		}

		public override void AppendLiteralString(string s) 
		{
			if (!AllowLiterals()) 
			{
				s = s.Trim();
				if (s != string.Empty) 
				{
					throw new Exception("InvalidLiteralString");
				}
			}
			else
			{
				base.AppendLiteralString(s);
			}
		}

		public virtual bool AllowLiterals() {
			return false;
		}

		public override bool AllowWhitespaceLiterals() 
		{
			return false;
		}

	}
}
