/*
 * Tests the control as a design host presents it: TypeDescriptor metadata for the property grid,
 * properties of a Group that appear or vanish with design mode and the bar's ViewType, and the
 * drop-down UITypeEditors. PropertyGridHost serves as both the descriptor context and the editor
 * service. An editor that asks the context for IWindowsFormsEditorService therefore gets the same
 * object back, which records the entries it is shown and then stands in for the user's click on
 * one of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;
using Group = Infragistics.WebUI.UltraWebListbar.Group;
using Listbar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// Design time as a design host shows it: the property grid's strings and hidden properties, and the drop-down editors.
	/// </summary>
	public class DesignTimeTests
	{
		// The property grid's part for a drop-down editor: it drops the list down and the user clicks an entry.
		class PropertyGridHost : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			/// <summary>
			/// Entry to select when the list drops down. Null means the list closes without a
			/// click, and the editor is then expected to keep the value it was given.
			/// </summary>
			public string Pick;
			public List<string> Shown = new List<string>();
			public bool Closed;

			public IContainer Container { get { return null; } }
			public object Instance { get { return new Group(); } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			/// <summary>
			/// Only the editor service is offered, and it is this object, so the editor's
			/// DropDownControl and CloseDropDown calls land here.
			/// </summary>
			public object GetService(Type type) { return type == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { this.Closed = true; }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }

			public void DropDownControl(Control control)
			{
				ListBox list = (ListBox)control;
				foreach (object item in list.Items)
					this.Shown.Add((string)item);
				if (this.Pick == null)
					return;
				list.SelectedItem = this.Pick;
				// Setting SelectedItem alone raises no click. Invoking the protected
				// Control.OnClick through reflection does, and the test then expects CloseDropDown
				// to have been called.
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
			}
		}

		[Fact]
		public void PropertyGridTakesItsStringsFromTheResourceAndHidesGroupPropertiesOfTheOtherView()
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Listbar));
			Assert.Equal("Behavior", properties["ImageDirectory"].Category);
			Assert.Equal("The directory portion of an image's URL.", properties["ImageDirectory"].Description);
			Assert.Equal("Default Group", properties["DefaultGroupStyle"].Category);

			Listbar bar = new Listbar();
			Group group = new Group();
			bar.Groups.Add(group);
			Func<string, bool> shown = name => TypeDescriptor.GetProperties(group)[name] != null;
			Assert.True(shown("Expanded") && shown("ButtonStyle"));

			// A site whose DesignMode is true is what hides Expanded under the default ViewType.
			// Unsited, both properties show.
			bar.Site = new RendererTests.DesignSite { Component = bar, Name = "Designed" };
			Assert.False(shown("Expanded"));
			Assert.True(shown("ButtonStyle"));
			bar.ViewType = ViewType.ExplorerBar;
			Assert.True(shown("Expanded"));
			Assert.False(shown("ButtonStyle"));
		}

		[Theory]
		[InlineData(typeof(TextAlignEditor), "center", "left,center,right")]
		[InlineData(typeof(CursorUIEditor), "move", "auto,hand,default,move,crosshair,text,wait,help")]
		public void EditorsDropDownTheirListAndReturnThePick(Type editorType, string pick, string list)
		{
			UITypeEditor editor = (UITypeEditor)Activator.CreateInstance(editorType);
			PropertyGridHost host = new PropertyGridHost { Pick = pick };
			Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(host));
			// The pick replaces the current value "left", so EditValue returns the picked string.
			// Both lists begin with the entries shown in the inline data.
			Assert.Equal(pick, editor.EditValue(host, host, "left"));
			Assert.Equal(list, string.Join(",", host.Shown));
			Assert.True(host.Closed);
			// Closed without a pick: the value stays.
			host.Pick = null;
			Assert.Equal("left", editor.EditValue(host, host, "left"));
		}
	}
}
