/*
 * Declares a builder that produces grid field lists for product interface grids. Every method
 * takes a read-only flag, and the properties variants also vary by project product type or by
 * whether the description is shown by default.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a interface builder
    /// </summary>
    public interface IProductInterfaceDisplayFieldsBuilder
    {
        List<GridField> GetDisplayFieldsProductInterfaceLibrary(bool isReadOnlyView);
        List<GridField> GetDisplayFieldsProductInterfaceProperties( bool isReadOnlyView, ProjectProductType type );
        List<GridField> GetDisplayFieldsAttributeProductInterfaceProperties( bool isReadOnlyView, bool isDescriptionDefaultShown );
    }
}
