using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Implemented by controls whose client-side events a design host edits.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>The name of the control on the client.</summary>
		string GetClientSideControlName();

		/// <summary>The object that holds the control's client-side event handlers.</summary>
		object GetClientSideEvents();
	}

	/// <summary>
	/// Implemented by controls that render their own design-time HTML.
	/// </summary>
	public interface IProvideDesignTimeHtml
	{
		/// <summary>The HTML that represents the control at design time; "" when there is nothing to show.</summary>
		string GetDesignTimeHtml();
	}

	/// <summary>
	/// Names the XML namespace of the control's markup for editor intellisense.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		/// <summary>Constructor</summary>
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		/// <summary>The XML namespace.</summary>
		public string TargetNamespace
		{
			get { return this.targetNamespace; }
		}
	}

	/// <summary>
	/// Names the arguments a client-side event handler is called with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		/// <summary>Constructor</summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		/// <summary>The argument list, e.g. "oListbar, oItem, oEvent".</summary>
		public string Arguments
		{
			get { return this.arguments; }
		}
	}
}
