/*
 * Provides a design-time drop-down editor that offers "left", "center" and "right" for a
 * text-alignment string property. EditValue gets the Windows Forms editor service and fills a list
 * box with the three values. It then shows the list box as a drop-down, which stays open until the
 * service closes it. A click, or Enter pressed in the list, reaches OnListClick, which closes the
 * drop-down through the same service stored in edSvc. The selected entry then becomes the new
 * value. When nothing is selected, the original value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Summary description for TextAlignEditor.
	/// </summary>
	public sealed class TextAlignEditor : UITypeEditor
	{
        /// <summary>
        /// This field is set in EditValue before the drop-down opens, so OnListClick can close that
        /// same drop-down.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;

        private class TextAlignEditorListBox : ListBox
        {
            private TextAlignEditor editor;

            internal TextAlignEditorListBox(TextAlignEditor editor)
            {
                this.editor = editor;

                this.Visible = true;
                IntegralHeight = false;
                this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }

            /// <summary>
            /// Return is claimed as an input key so that it reaches OnKeyDown in the list box.
            /// Without this, the surrounding dialog could process it first.
            /// </summary>
            protected override bool IsInputKey(Keys keyData)
            {
                if (keyData == Keys.Return)
                    return true;

                return base.IsInputKey (keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Enter is handled as a click, which raises the Click event and so closes the
                // drop-down through OnListClick.
                if (e.KeyCode == Keys.Return)
                {
                    this.OnClick(EventArgs.Empty);
                    return;
                }

                base.OnKeyDown (e);
            }
        }   


		public TextAlignEditor()
		{
		}

        private ListBox CreateListBox(ITypeDescriptorContext context, object value)
        {
            // Create a new Listbox object and populate it with the alignment values.
            TextAlignEditorListBox listBox = new TextAlignEditorListBox (this);

            // The Click handler is attached before the list is shown. It is what ends the blocking
            // DropDownControl call.
            listBox.Click += new EventHandler(OnListClick);

            FillValues (listBox, context, (string) value);

            return listBox;
        }

        /// <summary>
		/// Displays the UI for value selection.
		/// </summary>
		/// <seealso cref="System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext, System.IServiceProvider, System.Object)"/>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)    
		{
			if (context != null && context.Instance != null && provider != null)
			{

				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
                    ListBox listBox = CreateListBox (context, value);

					// This call returns only after the drop-down is closed, either by OnListClick
					// or by the user dismissing it.
					edSvc.DropDownControl(listBox);
                    
                    // Set the value of the property to the value the user selected, if any.
                    if (listBox.SelectedItem != null)
                        value = listBox.SelectedItem;
                    // The list box is disposed once its selection has been read.
                    listBox.Dispose();
				}
			}
			return value;
		}

		private void FillValues (ListBox listBox, ITypeDescriptorContext context, string value)
		{		
            // The same three entries are always added. The current value and the context are not
            // used, so no entry is preselected.
            listBox.Items.Add("left");
            listBox.Items.Add("center");
            listBox.Items.Add("right");
		}

        /// <summary>
        /// Gets the UITypeEditor editing style for the TextAlignEditor class.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)   
		{
			// The drop-down style is offered only when there is a context with an instance, which
			// matches the condition EditValue checks before showing the list.
			if (context != null && context.Instance != null) 
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)   
		{
			return false;
		}
		private void OnListClick(object sender, EventArgs e) 
		{
            if (edSvc != null)
                edSvc.CloseDropDown ();
		}
	}
}
