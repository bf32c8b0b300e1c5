using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One sheet row of a hardware-structure import, matched to a hardware product.
    /// </summary>
    public class ImportRowHardwareStructure : ImportRowProductStructureBase<IHardwareProduct>
    {
        public ImportRowHardwareStructure(int rowIndex) : base(rowIndex)
        {
        }
    }
}
