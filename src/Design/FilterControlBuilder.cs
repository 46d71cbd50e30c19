/*
 * Base control builder that resolves child tag names through a table the subclass fills.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace Zenleno.Web.UI.Design {
	/// <summary>
	/// Summary description for FilterControlBuilder.
	/// </summary>
	public abstract class FilterControlBuilder : ControlBuilder {
		private Hashtable _TagTypeTable;
		/// <summary>
		/// FillTagTypeTable runs from this constructor, before any subclass constructor body, so
		/// the override cannot rely on fields that a subclass constructor sets.
		/// </summary>
		public FilterControlBuilder() {
			_TagTypeTable = new Hashtable();
			FillTagTypeTable();
		}
		/// <summary>
		/// Keys are lowercased, so registering two names that differ only in case throws on the
		/// duplicate key.
		/// </summary>
		public void Add(string tagName, Type type) {
			_TagTypeTable.Add(tagName.ToLowerInvariant(), type);
		}
		protected abstract void FillTagTypeTable();
		/// <summary>
		/// Tags the base builder cannot resolve are looked up by name without their prefix, so
		/// "x:Item" and "Item" map to the same entry.
		/// </summary>
		public override Type GetChildControlType(string tagName, IDictionary attribs) {
			Type t = base.GetChildControlType(tagName, attribs);
			if (t != null) {
				return t;
			}
			string type = tagName.ToLowerInvariant();
			// strip prefix if any
			int index = type.IndexOf(':');
			if (index >= 0) {
				type = type.Substring(index + 1);
			}
			// An unregistered name gives null from the Hashtable, not an exception.
			return (Type)_TagTypeTable[type];
		}
		public override void AppendLiteralString(string s) {
			if (!AllowLiterals()) {
				// Whitespace between child tags is dropped; any other text fails the parse.
				if (s.Trim() != string.Empty) {
					throw new Exception("InvalidLiteralString");
				}
			}
			else {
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
