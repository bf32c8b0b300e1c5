/*
 * Classes for reading and writing a typical configuration as XML: a Configuration root names its
 * typical and holds TypicalInstance elements, each named and holding Instance elements, whose
 * ConfigurationVariable children carry a name attribute and a text value. The explicit
 * ImportConfigurationSchema methods let a builder fill each level with interface arrays, and each
 * class casts them to its own concrete type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
	#pragma warning disable 1591

	public class EplanCogineer
	{
		[Serializable]
		[XmlType(AnonymousType = true)]
		[XmlRoot(Namespace = "", IsNullable = false)]
		[DesignerCategory("code")]
		public sealed class Configuration : ImportConfigurationSchema.IConfigurationRoot
		{
			[XmlAttribute("typical")]
			public string Typical
			{
				get;
				set;
			}

			void ImportConfigurationSchema.IConfigurationRoot.SetTypicalInstances(ImportConfigurationSchema.IConfigurationTypicalNode[] array)
			{
				// Cast followed by ToArray copies the array at once, so an element of another
				// class throws InvalidCastException here, and a null array throws as well.
				this.TypicalInstance = array.Cast<ConfigurationTypicalInstance>().ToArray<ConfigurationTypicalInstance>();
			}

			public object ConfigurationVariables
			{
				get;
				set;
			}
			
			/// <summary>
			/// The items are written as repeated TypicalInstance elements directly under the root,
			/// with no wrapping element.
			/// </summary>
			[XmlElement("TypicalInstance")]
			public ConfigurationTypicalInstance[] TypicalInstance
			{
				get;
				set;
			}
		}

		[Serializable]
		[DesignerCategory("code")]
		[XmlType(AnonymousType = true)]
		public sealed class ConfigurationTypicalInstance : ImportConfigurationSchema.IConfigurationTypicalNode
		{
			[XmlAttribute("name")]
			public string Name
			{
				get;
				set;
			}

			void ImportConfigurationSchema.IConfigurationTypicalNode.SetInstances(ImportConfigurationSchema.IConfigurationInstanceNode[] array)
			{
				this.Instance = array.Cast<ConfigurationTypicalInstanceInstance>().ToArray<ConfigurationTypicalInstanceInstance>();
			}

			[XmlElement("Instance")]
			public ConfigurationTypicalInstanceInstance[] Instance
			{
				get;
				set;
			}
		}

		[Serializable]
		[DesignerCategory("code")]
		[XmlType(AnonymousType = true)]
		public sealed class ConfigurationTypicalInstanceInstance : ImportConfigurationSchema.IConfigurationInstanceNode
		{
			/// <summary>
			/// The items are written inside one wrapping ConfigurationVariables element, with a
			/// ConfigurationVariable child for each item, unlike the repeated elements of
			/// TypicalInstance.
			/// </summary>
			[XmlArrayItem("ConfigurationVariable", IsNullable = false)]
			public ConfigurationTypicalInstanceInstanceConfigurationVariable[] ConfigurationVariables
			{
				get;
				set;
			}

			void ImportConfigurationSchema.IConfigurationInstanceNode.SetConfigurationVariables(ImportConfigurationSchema.IConfigurationVariableNode[] array)
			{
				this.ConfigurationVariables = array.Cast<ConfigurationTypicalInstanceInstanceConfigurationVariable>().ToArray<ConfigurationTypicalInstanceInstanceConfigurationVariable>();
			}
		}

		[Serializable]
		[XmlType(AnonymousType = true)]
		[DesignerCategory("code")]
		public sealed class ConfigurationTypicalInstanceInstanceConfigurationVariable : ImportConfigurationSchema.IConfigurationVariableNode
		{
			[XmlAttribute("name")]
			public string Name
			{
				get;
				set;
			}

			/// <summary>
			/// The variable's value is the element's inner text, not an attribute.
			/// </summary>
			[XmlText]
			public string Value
			{
				get;
				set;
			}
		}
	}

	#pragma warning restore 1591
}
