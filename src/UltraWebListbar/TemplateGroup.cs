using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The naming container a group's Template is instantiated in; the listbar renders it inside the group.
	/// </summary>
	public class TemplateGroup : Control, INamingContainer
	{
		private Group group;
		private bool finding;

		/// <summary>
		/// Constructor; the container becomes the group's template container.
		/// </summary>
		/// <param name="group">The group whose template the container holds.</param>
		public TemplateGroup(Group group)
		{
			this.group = group;
			group.templateGroup = this;
		}

		/// <summary>
		/// Finds a control of the template, or inside the user control the group's UserControlUrl loaded.
		/// </summary>
		public override Control FindControl(string id)
		{
			// Mono's FindControl asks the naming container again for an id it doesn't hold,
			// so a search can come back here: those nested calls find nothing
			if (this.finding)
				return null;

			this.finding = true;
			Control control = this.Own(base.FindControl(id));
			if (control == null && this.group.userControl != null)
				control = this.group.userControl.FindControl(id);
			this.finding = false;
			return control;
		}

		// The control when it is inside this container, else null: a search Mono passes on to the listbar
		// goes through every group's template.
		private Control Own(Control control)
		{
			for (Control parent = control; parent != null; parent = parent.Parent)
				if (parent == this)
					return control;
			return null;
		}
	}
}
