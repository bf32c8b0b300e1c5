using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services;

public partial class ManufacturerGroupService
{
    /// <summary>
    /// An attribute (a value set's) chooses its manufacturer from the group.
    /// </summary>
    private static bool IsUsedByValueSet(ManufacturerGroup group)
        => group.Session.FindObject<AttributeBase>(CriteriaOperator.Parse("ManufacturerGroup = ?", group)) != null;
}
