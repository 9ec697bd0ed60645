using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The style of the control, its groups and its items.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Style()
		{
		}

		/// <summary>
		/// True when no value of the style is set.
		/// </summary>
		public new bool IsEmpty()
		{
			return base.IsEmpty;
		}

		/// <summary>
		/// Copies the values set on the style given, its font included: Mono copies the font of a style
		/// loaded from view state only once that style's Font has been read.
		/// </summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			if (s != null && s.Font != null)
				base.CopyFrom(s);
		}

		/// <summary>
		/// Tells a design host that a property of the component changed; does nothing off the designer.
		/// </summary>
		public static void UpdateDesigner(object component, string propertyName)
		{
			IComponent comp = component as IComponent;
			if (comp == null || comp.Site == null || !comp.Site.DesignMode)
				return;

			IComponentChangeService changeService = comp.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService == null)
				return;

			PropertyDescriptor prop = TypeDescriptor.GetProperties(component)[propertyName];
			changeService.OnComponentChanging(component, prop);
			changeService.OnComponentChanged(component, prop, null, null);
		}
	}

	/// <summary>
	/// The base of objects that carry a key.
	/// </summary>
	public abstract class KeyedObjectBase
	{
		private string key = "";

		/// <summary>
		/// An identifying string for the object.
		/// </summary>
		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}
	}
}
