/*
 * Design-time collection editor that creates each new item by reflection, using the item type's
 * public parameterless constructor.
 */
using System;
using System.Reflection;
using System.ComponentModel.Design;
using Zenleno.Web.UI.WebControls;

namespace Zenleno.Web.UI.Design
{
	/// <summary>
	/// Summary description for BarCollectionEditor.
	/// </summary>
	public class BarCollectionEditor:CollectionEditor	
	{
		public BarCollectionEditor(Type type):base(type)		
		{

		}
		protected override object CreateInstance(Type itemType)
		{
			// Null arguments select the constructor that takes no parameters.
			return Activator.CreateInstance(itemType,BindingFlags.Public|BindingFlags.Static|BindingFlags.Instance|BindingFlags.CreateInstance,null,null,null);			
		}
	}
}
