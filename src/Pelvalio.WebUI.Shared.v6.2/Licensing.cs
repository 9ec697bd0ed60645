using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The licence a component gets from the UltraLicenseProvider. No licence key exists, so it is always a trial licence.
	/// </summary>
	public class UltraLicense : License
	{
		private string componentName;

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraLicense(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The licence key: none exists.
		/// </summary>
		public override string LicenseKey
		{
			get { return null; }
		}

		/// <summary>
		/// True: the component runs as a trial.
		/// </summary>
		public bool IsTrial
		{
			get { return true; }
		}

		/// <summary>
		/// The name of the licensed component, as its UltraLicenseAttribute gives it.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// Releases the licence; a trial licence holds no resources.
		/// </summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Gives a component the licence its UltraLicenseAttribute describes: a trial licence.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns the trial licence for the component class.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttributeBase));
			return new UltraLicense(attribute.ComponentName);
		}
	}

	/// <summary>
	/// Names the component a class's licence is for and the products it is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		/// <summary>
		/// Constructor
		/// </summary>
		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the component.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// Describes a product that a component is licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// Describes a product: its name, registry path, product code, id, type and version.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string name, registryPath, productCode;
		private Guid id;
		private bool isSuite;
		private ProductType productType;
		private byte major, minor;

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraProductInfo(string name, string registryPath, string productCode, Guid id, bool isSuite, ProductType productType, byte major, byte minor)
		{
			this.name = name;
			this.registryPath = registryPath;
			this.productCode = productCode;
			this.id = id;
			this.isSuite = isSuite;
			this.productType = productType;
			this.major = major;
			this.minor = minor;
		}
	}

	/// <summary>
	/// The kinds of product.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A NetAdvantage suite.</summary>
		NetAdvantage_Enterprise
	}

	/// <summary>
	/// Implemented by components that carry an UltraLicense.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The component's licence.</summary>
		UltraLicense License { get; }
	}
}
