using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// Implemented by controls whose properties can be saved to and loaded from presets.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>The mask that names, per preset type, the properties a preset holds.</summary>
		XmlDocument FilterDocument { get; }
	}

	/// <summary>
	/// The kinds of preset.
	/// </summary>
	public enum PresetType
	{
		/// <summary>The properties that make up the control's look.</summary>
		Appearance
	}

	/// <summary>
	/// Saves the properties a control's preset mask names to an XML preset and loads them back.
	/// </summary>
	public static class Serializer
	{
		private enum Op { Save, Load, Reset }

		/// <summary>Saves a preset of the object to a file.</summary>
		public static void SavePreset(object obj, string path, string name, string desc, PresetType presetType)
		{
			CreatePreset(obj, name, desc, presetType).Save(path);
		}

		/// <summary>Saves a preset of the object to a Stream.</summary>
		public static void SavePreset(object obj, Stream stream, string name, string desc, PresetType presetType)
		{
			CreatePreset(obj, name, desc, presetType).Save(stream);
		}

		/// <summary>Saves a preset of the object to a TextWriter.</summary>
		public static void SavePreset(object obj, TextWriter writer, string name, string desc, PresetType presetType)
		{
			CreatePreset(obj, name, desc, presetType).Save(writer);
		}

		/// <summary>Loads a preset from a file into the object; reset first resets the preset's properties.</summary>
		public static void LoadPreset(object obj, string path, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			ApplyPreset(obj, doc, reset);
		}

		/// <summary>Loads a preset from a Stream into the object; reset first resets the preset's properties.</summary>
		public static void LoadPreset(object obj, Stream stream, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			ApplyPreset(obj, doc, reset);
		}

		/// <summary>Loads a preset from a TextReader into the object; reset first resets the preset's properties.</summary>
		public static void LoadPreset(object obj, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			ApplyPreset(obj, doc, reset);
		}

		/// <summary>
		/// The mask element listing the properties of a preset of the given type.
		/// </summary>
		private static XmlElement GetMask(object obj, string presetType)
		{
			return ((ISupportPresetSerialization)obj).FilterDocument.DocumentElement[presetType];
		}

		/// <summary>
		/// Builds the preset document: name, description, type and the masked property values.
		/// </summary>
		private static XmlDocument CreatePreset(object obj, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			root.SetAttribute("Name", name);
			root.SetAttribute("Description", desc);
			root.SetAttribute("PresetType", presetType.ToString());
			doc.AppendChild(root);
			Walk(obj, GetMask(obj, presetType.ToString()), (XmlElement)root.AppendChild(doc.CreateElement("Properties")), Op.Save);
			return doc;
		}

		/// <summary>
		/// Sets the preset's property values on the object, after resetting the masked properties when reset is true.
		/// </summary>
		private static void ApplyPreset(object obj, XmlDocument doc, bool reset)
		{
			XmlElement mask = GetMask(obj, doc.DocumentElement.GetAttribute("PresetType"));
			if (reset)
				Walk(obj, mask, null, Op.Reset);
			Walk(obj, mask, doc.DocumentElement["Properties"], Op.Load);
		}

		/// <summary>
		/// Saves, loads or resets the properties of obj (those the mask names, when a mask is given):
		/// values that convert from a string are the attributes of node, other objects its child elements.
		/// </summary>
		private static void Walk(object obj, XmlElement mask, XmlElement node, Op op)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(obj))
			{
				if (prop.SerializationVisibility == DesignerSerializationVisibility.Hidden || (mask != null && mask[prop.Name] == null))
					continue;
				if (!prop.Converter.CanConvertFrom(typeof(string)))
				{
					object value = prop.GetValue(obj);
					if (value == null)
						continue;
					if (op == Op.Reset && value is System.Web.UI.WebControls.Style)
						((System.Web.UI.WebControls.Style)value).Reset();
					else if (op == Op.Save)
					{
						XmlElement child = node.OwnerDocument.CreateElement(prop.Name);
						Walk(value, null, child, op);
						if (child.HasAttributes || child.HasChildNodes)
							node.AppendChild(child);
					}
					else if (op == Op.Reset || node[prop.Name] != null)
						Walk(value, null, op == Op.Reset ? null : node[prop.Name], op);
				}
				else if (prop.IsReadOnly)
					continue;
				else if (op == Op.Save && prop.ShouldSerializeValue(obj))
					node.SetAttribute(prop.Name, prop.Converter.ConvertToInvariantString(prop.GetValue(obj)));
				else if (op == Op.Load && node.HasAttribute(prop.Name))
					prop.SetValue(obj, prop.Converter.ConvertFromInvariantString(node.GetAttribute(prop.Name)));
				else if (op == Op.Reset && prop.ShouldSerializeValue(obj))
				{
					// a property with neither a default value nor a Reset method (FontInfo.Names) is cleared
					if (prop.CanResetValue(obj))
						prop.ResetValue(obj);
					else
						prop.SetValue(obj, null);
				}
			}
		}
	}
}
