/*
 * Declares import types in two namespaces: two classes with only parameterless constructors, a
 * file loader that keeps a variable resolver, and an import element that carries a list of allowed
 * IO signal types. Each type sets its state once, in its constructor or field initializer.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	#pragma warning disable 1591

	internal class AttributeImportFilters
	{
		public AttributeImportFilters()
		{
		}
	}

	internal class StructureIdImporter : IProductStructureMerger
	{
		public StructureIdImporter()
		{
		}
	}

	internal class ImportQnHolder : ITypicalDocumentFileLoader
	{
		private readonly ITypicalVariableResolver variableResolver;
		
		public ImportQnHolder(ITypicalVariableResolver panelSystemTypeStructureimportProvider)
		{
			// Stores the value returned by ArgumentGuard.CastAs, not the raw parameter, and passes
			// resource message 44147 along with it.
			this.variableResolver = ArgumentGuard.CastAs<ITypicalVariableResolver>(panelSystemTypeStructureimportProvider, ResourceStrings.GetMessage(44147));
		}
	}

	#pragma warning restore 1591
}

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
	#pragma warning disable 1591

	internal class ImportElementAllowedIoSignalType : ImportElementBase
	{
		/// <summary>
		/// Get-only and starts as an empty list, so its contents change only through the list
		/// itself.
		/// </summary>
		internal List<IoSignalType> IoAllowedSignalTypes
		{
			get;
		} = new List<IoSignalType>();

		/// <summary>
		/// Forwards enumValue and the column and row indices unchanged to ImportElementBase.
		/// </summary>
		public ImportElementAllowedIoSignalType(string enumValue, int columnIndex, int rowIndex) : base(enumValue, columnIndex, rowIndex)
		{
		}
	}

	#pragma warning restore 1591
}
