/*
 * Tag structure format record: name, structure and separator strings, an example tag, a default
 * flag and its company standard, all read-only.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITagStructureFormat : IFentavexOid
    {
        string Name { get; }
        string TagStructure { get; }
        string Separators { get; }
        string ExampleTag { get; }
        bool Default { get; }
        ICompanyStandard CompanyStandard { get; }
    }
}
