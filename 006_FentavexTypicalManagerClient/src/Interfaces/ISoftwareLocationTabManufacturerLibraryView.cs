/*
 * Read-only contract: every member is a getter, so a row exposes its column values but this type
 * offers no way to change them. It also carries everything ISoftwareLocationTab declares, and an
 * implementer must supply both sets.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// A row of a manufacturer's software location tree: the columns its grid shows.
    /// </summary>
    public interface ISoftwareLocationTabManufacturerLibraryView : ISoftwareLocationTab
    {
        string Typical { get; }
        ITemplateTypeSoftware TemplateTypeSoftware { get; }
        string Group { get; }
        string SubGroup { get; }
        string TypicalManufacturer { get; }
        string StructureId { get; }
        string ProductId { get; }
        IProduct Product { get; }
        string Tag { get; }
        string TagCodeDescription { get; }
        string TagCodeDescriptionExtra { get; }
        ITag ModuleTag { get; }
        string ModuleFunction { get; }
        string ModuleIoPanelName { get; }
        string HwPanelName { get; }
        string IoStationCoding { get; }
        string IoUnitCoding { get; }
        string IoChannel { get; }
        /// <summary>
        /// Lock and SequenceNumber are value types, unlike the string and object columns, so they
        /// can never be null and default to false and 0.
        /// </summary>
        bool Lock { get; }
        int SequenceNumber { get; }
    }
}
