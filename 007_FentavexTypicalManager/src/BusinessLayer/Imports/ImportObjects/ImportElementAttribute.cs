/*
 * An imported attribute cell holds its text and column name, plus the attribute and the module
 * element that the import links it to.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
	#pragma warning disable 1591

	public class ImportElementAttribute : ImportElementBase
	{
		internal ImportElementAttribute(string value, int columnIndex, int rowIndex, string attributeName) : base(value, columnIndex, rowIndex)
		{
			this.AttributeName = attributeName;
		}
		
		public string AttributeName
		{
			get;

			protected set;
		}
		
		public virtual string AttributeValue
		{
			get
			{
				return base.Value;
			}
			// In this class the value stays the cell text given at construction, and assigning it
			// throws NotSupportedException.
			set
			{
				throw new NotSupportedException();
			}
		}

		internal IAttributeBase AttributeBase
		{
			get;

			set;
		}

		internal ImportElementModuleBase ImportModuleBase
		{
			get;

			set;
		}
	}

	#pragma warning restore 1591
}
