using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Summary description for CursorUIEditor.
	/// </summary>
	public sealed class CursorUIEditor : UITypeEditor
	{
		/// <summary>
		/// Held between EditValue and OnListClick so a click in the list can close the drop-down;
		/// each edit overwrites it.
		/// </summary>
		private IWindowsFormsEditorService	edSvc;

		/// <summary>
		/// Default constructor
		/// </summary>
		public CursorUIEditor()
		{
		}

		private ListBox CreateListBox(System.ComponentModel.ITypeDescriptorContext context, object value)
		{
			ListBox listBox = new CursorEditorListBox(this);
			listBox.Click += new EventHandler(OnListClick);
			// value must be null or a string, because the cast throws for any other type.
			FillValues(listBox, context, (string)value);

			return listBox;
		}


		/// <summary>
		/// Used by the property grid's drop down dialog, displays a list of common cursor values that the user
		/// can choose from
		/// </summary>
		/// <param name="context">Context of object the property is on</param>
		/// <param name="provider">Service provider</param>
		/// <param name="value">Value of the property</param>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
			IServiceProvider provider, object value)
		{
			if(context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
					ListBox listBox = CreateListBox(context, value);
					// DropDownControl blocks until the drop-down closes. A null SelectedItem, when
					// the list is dismissed without a choice, keeps the original value.
					edSvc.DropDownControl(listBox);
					if (listBox.SelectedItem != null)
						value = listBox.SelectedItem;
					listBox.Dispose();
				}
			}
			return value;
		}

		private void FillValues(ListBox listBox, System.ComponentModel.ITypeDescriptorContext context, string value)
		{
			// populate the list
			
			listBox.Items.Add("auto");
			listBox.Items.Add("hand");
			listBox.Items.Add("default");
			listBox.Items.Add("move");
			listBox.Items.Add("crosshair");
			listBox.Items.Add("text");
			listBox.Items.Add("wait");
			listBox.Items.Add("help");

		}

		/// <summary>
		/// Method use by the runtime to determine if the editor can be invoked
		/// </summary>
		/// <param name="context">Context in which the editor is invoked</param>
		/// <returns>Enumerated value attached to the editor (drop down)</returns>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null )
			{
				// Without an instance, the base style (None) is returned, so the grid offers no
				// drop-down and EditValue is not invoked.
				return UITypeEditorEditStyle.DropDown;
			}			
			return base.GetEditStyle(context);
		}

		/// <summary>
		/// Indicates whether or not this editor support painting a thumbnail
		/// </summary>
		/// <param name="context">Context in which the editor is invoked</param>
		/// <returns>true if the editor supports painting a thumbnail</returns>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported( System.ComponentModel.ITypeDescriptorContext context ) 
		{
			return false;
		}

		private void OnListClick(object sender, EventArgs e)
		{
			if (edSvc != null) 
			{
				edSvc.CloseDropDown();
			}
		}

		#region CursorEditorListBox
		private class CursorEditorListBox : ListBox
		{
			private CursorUIEditor editor;

			internal CursorEditorListBox(CursorUIEditor editor)
			{
				this.editor = editor;
				Visible = true;
				IntegralHeight = false;
				BorderStyle = BorderStyle.None;
			}

			protected override bool IsInputKey(Keys keyData)
			{
				// Claiming Return as an input key delivers it to the list instead of the host.
				// OnKeyDown then raises Click, which closes the drop-down with the current
				// selection.
				if(keyData == Keys.Return)
					return true;
				return base.IsInputKey(keyData);
			}

			

			protected override void OnKeyDown(KeyEventArgs e) 
			{
				if (e.KeyCode == Keys.Return) 
				{
					OnClick(EventArgs.Empty);
				}
				else 
				{
					base.OnKeyDown(e);
				}
			}
		}
		#endregion
	}
}
