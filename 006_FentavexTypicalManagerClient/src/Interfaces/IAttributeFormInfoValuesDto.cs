/*
 * Plain get/set data contract for an attribute's form values, including CAD field name, group,
 * read-only and root flags.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeFormInfoValuesDto
	{
		string Name { get; set; }

		string CadFieldName { get; set; }

		bool Enabled { get; set; }

		string GroupName { get; set; }

		bool ReadOnly { get; set; }

		string Description { get; set; }

		string Expression { get; set; }

		bool IsRoot { get; set; }
	}
}
