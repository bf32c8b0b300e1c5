using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ResourcesManager
	{
		public static string CannotDeleteFixedAttributeMessage => MessageCatalog.Lookup("A fixed attribute cannot be deleted");
	}

	internal static class SequenceFilters
	{
		/// <summary>
		/// The name itself when no other has it, else the name with the first free number behind it.
		/// </summary>
		public static string UniqueName(string name, IEnumerable<string> existing)
		{
			var names = new HashSet<string>(existing.Where(n => n != null));
			if (!names.Contains(name)) return name;
			var i = 2;
			while (names.Contains($"{name} ({i})")) i++;
			return $"{name} ({i})";
		}
	}

	internal static class ExportTokens
	{
		/// <summary>
		/// Filters name attributes by their names, which a copy keeps, so the filter carries over unchanged.
		/// </summary>
		public static string GetAttributeCode(string filterString, ITransferInfo transferInfo) => filterString;
	}

	/// <summary>
	/// Loads a value set with its rows in one go before they are read.
	/// </summary>
	public sealed class DataModelPrefetch
	{
		/// <summary>The session argument is kept for callers; the objects load in their own sessions.</summary>
		public DataModelPrefetch(Session session = null)
		{
		}

		public void PrefetchValueSet(IValueSet valueSet) => _ = valueSet?.ValueSetAttributes.Count();

		/// <summary>Loads the project's products with their instances.</summary>
		public void GetProjectData(Project project) => PrefetchData(project.ProjectProducts, "InstanceProduct");

		/// <summary>Reads the named collections of each item that has them, so they are loaded before the report walks them.</summary>
		public void PrefetchData(IEnumerable<IProductStructureBase> items, params string[] members)
		{
			foreach (var item in items)
				foreach (var member in members)
					_ = (item.GetType().GetProperty(member)?.GetValue(item) as System.Collections.IEnumerable)?.Cast<object>().Count();
		}
	}

	internal static class AttributeCountValidation
	{
		public static string GetFilterStringValidationText(this AttributeCount attributeCount)
		{
			if (string.IsNullOrWhiteSpace(attributeCount.FilterString)) return string.Empty;
			try
			{
				CriteriaOperator.Parse(attributeCount.FilterString);
				return string.Empty;
			}
			catch (Exception ex)
			{
				return MessageCatalog.Lookup($"The filter {attributeCount.FilterString} cannot be read: {ex.Message}");
			}
		}

		public static string GetAttributeCountValidationText(this AttributeCount attributeCount)
		{
			var text = attributeCount.GetFilterStringValidationText();
			return string.IsNullOrEmpty(text) && attributeCount.MainType == AttributeCountMainType.None ? MessageCatalog.Lookup("The kind of count must be chosen") : text;
		}
	}

	internal static class ModuleBaseProjectExtensions
	{
		/// <summary>The project that a module of a project belongs to.</summary>
		public static IProject FocusedProject(this ModuleBase module) => module.Library as Project;
	}
}
