using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Zenleno.Web.UI.WebControls;

namespace Zenleno.Web.UI.Design
{
		public class CoolBarDesign  : ControlDesigner, IDataSourceProvider
		{
			public CoolBarDesign()
			{
			}
		
			public override string GetDesignTimeHtml()
			{
				string strReturn= null;
				string backcolor="";
				string titlebgcolor="";
				string titlefontcolor="";
				// Sample data is fetched before the try block, so a failure while resolving the
				// data source escapes this method instead of producing the error html.
				System.Collections.IEnumerable designTimeDataSource = GetDesignTimeDataSource(5);				
				PririNia bar = ((PririNia)(this.Component));				
				try
				{					
					// Binding only happens when a DataSource expression is set; otherwise the
					// control renders from the panels held in markup.
					if(this.DataSource != string.Empty)
					{
						bar.DataSource = designTimeDataSource;
						bar.DataBind();
					}
					
					// A skin overwrites the colours and border on the component itself, so
					// choosing a skin replaces any colours set in the property grid.
					if(bar.Skin == BarStyle.Violet)
					{
						bar.BackColor = Color.FromName("#E3E4E6");
						bar.BorderColor=Color.FromName("#7E7C8D");
						bar.ForeColor = Color.FromName("#666666");
						bar.BorderWidth = 1;
						bar.TitleFontColor = Color.FromName("#666666");
						bar.TitleBgColor = Color.FromName("#BEC0CF");
					}
					if(bar.Skin  == BarStyle.Outlook)
					{
						bar.BackColor = Color.Gray;
						bar.BorderColor=Color.Black;
						bar.ForeColor = Color.Black;
						bar.BorderWidth = 1;
						bar.TitleFontColor = Color.Black;
						bar.TitleBgColor = Color.FromName("#d4d0c8");
					}

					if(bar.Skin == BarStyle.Metal)
					{
						bar.BackColor = Color.FromName("#CCCCCC");
						bar.BorderColor=Color.FromName("#7E7C8D");
						bar.ForeColor = Color.Black;
						bar.BorderWidth = 1;
						bar.TitleFontColor = Color.Black;
						bar.TitleBgColor = Color.FromName("#919392");
					}
					if(bar.Skin == BarStyle.Crystal)
					{
						bar.BackColor = Color.FromName("#D3E9F3");
						bar.BorderColor=Color.FromName("#0080C0");
						bar.ForeColor = Color.FromName("#666666");
						bar.BorderWidth = 1;
						bar.TitleFontColor = Color.FromName("#666666");
						bar.TitleBgColor = Color.FromName("#ACD9FF");
					}
					if(bar.Skin == BarStyle.GrassLand)
					{
						bar.BackColor = Color.FromName("#F8FAF5");
						bar.BorderColor=Color.FromName("#88CB45");
						bar.ForeColor = Color.FromName("#666666");
						bar.BorderWidth = 1;
						bar.TitleFontColor = Color.FromName("#666666");
						bar.TitleBgColor = Color.FromName("#DFF2AA");
					}

					if(bar.BackColor.IsNamedColor )
					{
						backcolor = bar.BackColor.Name;
					}
					else 
					{
						// An empty colour gives "". For another colour with no name, Name holds
						// eight hex digits in the order alpha, red, green, blue; skipping the first
						// two keeps red, green and blue, so "ff1a2b3c" becomes "#1a2b3c".
						backcolor = bar.BackColor.IsEmpty ? "" : "#" + bar.BackColor.Name.Substring(2,6);
					}

					if(bar.TitleBgColor.IsNamedColor )
					{
						titlebgcolor = bar.TitleBgColor.Name ;
					}
					else 
					{
						titlebgcolor = bar.TitleBgColor.IsEmpty ? "" : "#" + bar.TitleBgColor.Name.Substring(2,6);
					}
					if(bar.TitleFontColor.IsNamedColor )
					{
						titlefontcolor = bar.TitleFontColor.Name;
					}
					else 
					{
						titlefontcolor = bar.TitleFontColor.IsEmpty ? "" : "#" + bar.TitleFontColor.Name.Substring(2,6);
					}
					// With no panels a fixed placeholder table is shown instead of the sidebar
					// preview.
					if(bar.Panels.Count==0)					
					{						
						string placeholder = "<table border=0 cellpadding=3 cellspacing=0 width="+bar.Width + " height=" + bar.Height;
						if(bar.BackGround != string.Empty)
						{							
							placeholder+= " style=\"background-position:";
							switch(bar.BackGroundPosition)
							{
								case BackGroundPositions.BottomCenter:
									placeholder+="bottom center;";
									break;
								case BackGroundPositions.BottomLeft:
									placeholder+="bottom left;";
									break;
								case BackGroundPositions.BottomRight:
									placeholder+="bottom right;";
									break;
								case BackGroundPositions.MiddleCenter:
									placeholder+="center;";
									break;
								case BackGroundPositions.MiddleLeft:
									placeholder+="left center;";
									break;
								case BackGroundPositions.MiddleRight:
									placeholder+="right center;";
									break;
								case BackGroundPositions.TopCenter:
									placeholder+="center top;";
									break;
								case BackGroundPositions.TopLeft:
									placeholder+="left top;";
									break;
								case BackGroundPositions.TopRight:
									placeholder+="right top;";
									break;
							}
							placeholder+="background-repeat:";
							switch(bar.BackGroundRepeat)
							{
								case RepeatStyles.NoRepeat:
									placeholder+="no-repeat;";
									break;
								case RepeatStyles.Repeat:
									placeholder+="repeat;";
									break;
								case RepeatStyles.X_Repeat:
									placeholder+="repeat-x;";
									break;
								case RepeatStyles.Y_Repeat:
									placeholder+="repeat-y;";
									break;
							}
							placeholder+= "\"" + " background='"+ bar.BackGround +"'";
							
						}
						// The placeholder always uses this grey, whatever BackColor or skin is
						// set.
						placeholder +=" bgcolor='#d4d0c8'>";
						placeholder +="<tr><td><b><font size=2>PririNia</b> - pririNia1</font></td></tr>";
						placeholder +="<tr><td><font size=2>Add panels through the Panels property in the Property pane.</font></td></tr></table>";					
						
						return placeholder;
					}
					else
					{
						// Placeholders {0} to {5} in this string are filled by the single
						// string.Format call once the loop ends, so any literal brace added to the
						// markup must be doubled.
						string template = "<div style='border-width: 1px; border-style: dotted; border-color: black; width:{0}; height: {1}'>\r\n\t\t\t\t\t<table border=0 cellpadding=3 cellspacing=0 width=100% height=100%>";
						for(int i=0;i<bar.Panels.Count;i++)
						{
							template += "<tr onclick=javascript:alert('aa')><td valign=middle align=center style='font-size: 11px;' height={2} bgcolor='{3}'><font color='{4}'>";
							// Panel and item values are added as raw text with their braces doubled,
							// so the later string.Format call prints them as they are.
							template = template + (bar.Panels[i].Value + "").Replace("{", "{{").Replace("}", "}}") + "</font></td></tr>";
							// Only the panel whose index equals DefaultItem shows its items in the
							// preview; every other panel shows just its title row.
							if(i == bar.DefaultItem)
							{
								for(int j=0;j<bar.Panels[i].Items.Count;j++)
								{
									template += "<tr><td valign=middle align=center style='font-size:11px;' bgcolor='{5}'>";
									if(bar.Panels[i].Items[j].ImageStyle == ImageStyle.Small && bar.Panels[i].Items[j].SmallImageUrl != string.Empty)
									{									
										template=template+ "<img src='"+ bar.Panels[i].Items[j].SmallImageUrl +"' border=0>&nbsp;";
									}
									if(bar.Panels[i].Items[j].ImageStyle == ImageStyle.Big && bar.Panels[i].Items[j].BigImageUrl != string.Empty)
									{									
										template=template+ "<img src='"+ bar.Panels[i].Items[j].BigImageUrl +"' border=0><br>";
									}
									
									template+="<font color='{4}'>";
									template= template+ (bar.Panels[i].Items[j].Value + "").Replace("{", "{{").Replace("}", "}}")+"</font></td></tr>";
								}
							}
						}
						template +="</table></div>";											
						// Argument order fixes the placeholder meanings: {0} width, {1} height,
						// {2} title height, {3} title background, {4} title font colour, {5} item
						// background.
						strReturn = string.Format(template,bar.Width,bar.Height,bar.TitleHeight,titlebgcolor,titlefontcolor,backcolor);
					}
				}
				
				catch (Exception e1)
				{
					strReturn = GetErrorDesignTimeHtml(e1);
				}
				finally
				{
					// Clearing DataSource keeps the sample data from staying on the component
					// after the preview is drawn.
					bar.DataSource = null;				
				}
				
				// An empty result, from either branch, falls back to the empty-control html.
				if(strReturn == null || strReturn.Length == 0)
				{
					strReturn = GetEmptyDesignTimeHtml();
				}

				return strReturn ;
			}

			protected override string GetErrorDesignTimeHtml(Exception e) 
			{
				return "<font color=red><b>Control error,message:"+e.Message+"\nSource from:"+e.Source+"\nMore information,please visit the website:" +"http://www.vendor.example</b></font>";
			}

			protected override string GetEmptyDesignTimeHtml() 
			{
				MessageBox.Show("test");
				return "PririNia - pririNia1\nAdd panels through the Panels property in the Property pane.";
			}

			public override bool AllowResize {
				get {
					return true;
				}
			}

			// The value returned by the DataParentKeyField property. Implements the
			// Get and Set accessors of the DataParentKeyField property.
			public string  DataParentKeyField 
			{
				get {
					return((PririNia)Component).DataParentKeyField;
				}
	
				set {
					((PririNia)Component).DataParentKeyField= value;		
					// Each data field setter clears the cached sample table, so the next preview
					// rebuilds it with the new field choices.
					this.OnDataSourceChanged();	
				}
			}

			// The value returned by the DataTitleField property. Implements the
			// Get and Set accessors of the DataTitleField property.
			public string  DataTitleField 
			{
				get {
					return((PririNia)Component).DataTitleField;
				}	
				set {
					((PririNia)Component).DataTitleField= value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataUrlField property. Implements the
			// Get and Set accessors of the DataUrlField property.
			public string  DataUrlField 
			{
				get {
					return((PririNia)Component).DataUrlField;
				}	
				set {
					((PririNia)Component).DataUrlField = value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataTargetField property. Implements the
			// Get and Set accessors of the DataTargetField property.
			public string  DataTargetField 
			{
				get {
					return((PririNia)Component).DataTargetField;
				}	
				set {
					((PririNia)Component).DataTargetField = value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataBigImageField property. Implements the
			// Get and Set accessors of the DataBigImageField property.
			public string  DataBigImageField 
			{
				get {
					return((PririNia)Component).DataBigImageField;
				}	
				set {
					((PririNia)Component).DataBigImageField = value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataSmallImageField property. Implements the
			// Get and Set accessors of the DataSmallImageField property.
			public string  DataSmallImageField 
			{
				get {
					return((PririNia)Component).DataSmallImageField;
				}	
				set {
					((PririNia)Component).DataSmallImageField = value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataImageStyleField property. Implements the
			// Get and Set accessors of the DataImageStyleField property.
			public string  DataImageStyleField 
			{
				get {
					return((PririNia)Component).DataImageStyleField;
				}	
				set {
					((PririNia)Component).DataImageStyleField = value;
					this.OnDataSourceChanged();
				}
			}
			
			// The value returned by the DataKeyField property. Implements the
			// Get and Set accessors of the DataKeyField property.
			public string  DataKeyField 
			{
				get {
					return((PririNia)Component).DataKeyField;
				}	
				set {
					((PririNia)Component).DataKeyField = value;
					this.OnDataSourceChanged();
				}
			}

			// The value returned by the DataMember property. Implements the
			// Get and Set accessors of the DataMember property.
			public string DataMember 
			{
				get {
					return((PririNia)Component).DataMember;
				}
				
				set {
					((PririNia)Component).DataMember = value;
					this.OnDataSourceChanged();
				}
			}
			
			// This property is used to access the DataSource property for data binding.
			public string DataSource 
			{
				get {
					// This help to facilitate the data binding expression builder, and makes 
					// the control more designer friendly.
					DataBinding dbinding = this.DataBindings["DataSource"];
					
					if (dbinding != null)
					{
						return dbinding.Expression;
					}
					
					return string.Empty;
				}
				
				set {
					// Sets the value through standard data binding 
					if ((value == null) || (value.Length == 0))
					{
						// A null or empty value removes the binding completely rather than leaving
						// a binding with an empty expression.
						this.DataBindings.Remove("DataSource");
					}
					else
					{
						DataBinding dbinding = this.DataBindings["DataSource"];
						
						if (dbinding == null)
						{
							dbinding = new DataBinding("DataSource", typeof(object), value);
						}
						else
						{
							dbinding.Expression = value;
						}
						
						// Add also runs when the binding was already present; the same instance
						// goes back under the same name.
						this.DataBindings.Add(dbinding);
					}
					
					// Resets schema information, notifies the designer
					this.OnDataSourceChanged();
					// Raising the bindings change makes the designer write the updated expression
					// back to the markup.
					this.OnBindingsCollectionChanged("DataSource");
				}
			}

			// Called when DataSource property has been changed in the designer.
			// Clears any designer-generated caches relating to data source.
			protected internal virtual void OnDataSourceChanged()
			{
				// Forces recalculation of sample data prior to next design-time html 
				// rendering.
				_designTimeDataTable = null;
			}
			
			// Hosting designer uses this to determine if re-rendering design-time HTML is
			// necessary as a result of the loading process. Returns true as long as the 
			// DataSource property is set.
			public override bool DesignTimeHtmlRequiresLoadComplete
			{
				get {
					// Returns true whenever any DataSource binding exists, valid or not, so the
					// host redraws the preview once loading completes.
					return (this.DataSource.Length != 0);
				}
			}
			DataTable _dummyDataTable = null;
			DataTable _designTimeDataTable = null;
	
			protected override void PreFilterProperties(IDictionary properties)
			{
				base.PreFilterProperties(properties);
				
				// Swapping the DataSource descriptor for a string one with DataSourceConverter
				// makes the property grid list data sources as names; the lookup assumes the entry
				// is there and would fail with a null reference if it were missing.
				PropertyDescriptor propDesc = (PropertyDescriptor)properties["DataSource"];
				System.ComponentModel.AttributeCollection propAttribs = propDesc.Attributes;
				Attribute[] attributes = new Attribute[propAttribs.Count + 1];
				propAttribs.CopyTo(attributes, 0);
				attributes[propAttribs.Count] = new TypeConverterAttribute(typeof(DataSourceConverter));
				// The descriptor is built on the designer type, so the grid edits the designer's
				// DataSource property and not the one on the control.
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), "DataSource", typeof(string), attributes);
				properties["DataSource"] = propDesc;
				propDesc = (PropertyDescriptor)properties["DataMember"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataMemberConverter)));
				properties["DataMember"] = propDesc;
			}
			
			// Used for retrieving sample data to show at design-time, and makes sure it 
			// contains at least a minimum number of rows. If the selected data source
			// yields no data, a dummy (empty) data set is returned in order to allow the 
			// control to be data bound to something at design-time.
			private IEnumerable GetDesignTimeDataSource(int minimumRows)
			{
				// Attempts to retrieve sample data from the selected data source
				IEnumerable selectedDataSource = this.GetResolvedSelectedDataSource();
				// The sample table is cached until OnDataSourceChanged clears it, so repeated
				// previews skip rebuilding it.
				DataTable dataTable = _designTimeDataTable;
				
				if (dataTable == null)
				{
					if (selectedDataSource != null)
					{
						_designTimeDataTable = DesignTimeData.CreateSampleDataTable(selectedDataSource);
						dataTable = _designTimeDataTable;
					}
				
					// If there is no data source, or sample creation gives nothing, one shared
					// dummy table is created once and reused.
					if (dataTable == null)
					{
						// At this point, it is not possible to get to a valid design-time data source,
						// either because the selected data source is not valid, or not available so it
						// returns a dummy data table in those cases to avoid causing exceptions.
						if (_dummyDataTable == null)
						{
							_dummyDataTable = DesignTimeData.CreateDummyDataTable();
						}
					
						dataTable = _dummyDataTable;
					}
				}
				
				// The result has at least minimumRows rows; GetDesignTimeHtml asks for 5.
				return DesignTimeData.GetDesignTimeDataSource(dataTable, minimumRows);
			}	
			/// <summary>
			/// Repeats the DataSource and DataMember replacement done in PreFilterProperties, then
			/// gives each field property DataFieldConverter so the grid offers a list of field
			/// names.
			/// </summary>
			protected override void PostFilterProperties(IDictionary properties)
			{
				base.PostFilterProperties(properties);

				PropertyDescriptor propDesc = (PropertyDescriptor)properties["DataSource"];
				
				System.ComponentModel.AttributeCollection propAttribs = propDesc.Attributes;
				Attribute[] attributes = new Attribute[propAttribs.Count + 1];
				propAttribs.CopyTo(attributes, 0);
				attributes[propAttribs.Count] = new TypeConverterAttribute(typeof(DataSourceConverter));
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), "DataSource", typeof(string), attributes);
				properties["DataSource"] = propDesc;
				propDesc = (PropertyDescriptor)properties["DataMember"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataMemberConverter)));
				properties["DataMember"] = propDesc;
				
				propDesc = (PropertyDescriptor)properties["DataKeyField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataKeyField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataParentKeyField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataParentKeyField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataTitleField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataTitleField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataUrlField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataUrlField"] = propDesc;
				
				propDesc = (PropertyDescriptor)properties["DataTargetField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataTargetField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataBigImageField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataBigImageField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataSmallImageField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataSmallImageField"] = propDesc;

				propDesc = (PropertyDescriptor)properties["DataImageStyleField"];
				propDesc = TypeDescriptor.CreateProperty(this.GetType(), propDesc, new TypeConverterAttribute(typeof(DataFieldConverter)));
				properties["DataImageStyleField"] = propDesc;
			}
			
			// Used by the DataBinding integration behavior. Returns the resolved 
			// (actual) data source, whether it comes from a designer-generated container  
			// or it's user-selected (hence the name).
			public IEnumerable GetResolvedSelectedDataSource() 
			{
				IEnumerable selectedDataSource = null;
				DataBinding dataSourceBinding = this.DataBindings["DataSource"];
				
				if (dataSourceBinding != null)
				{
					// The resolved source takes DataMember into account, so it may return one
					// table of the selected source; GetSelectedDataSource below passes no member.
					selectedDataSource = DesignTimeData.GetSelectedDataSource(this.Component, dataSourceBinding.Expression, this.DataMember);
				}
				
				return selectedDataSource;
			}
			
			public object GetSelectedDataSource()
			{
				object selectedDataSource = null;
				DataBinding dataSourceBinding = this.DataBindings["DataSource"];
				
				if (dataSourceBinding != null)
				{
					selectedDataSource = DesignTimeData.GetSelectedDataSource(this.Component, dataSourceBinding.Expression);
				}
				
				return selectedDataSource;
			}
		}

}
