/*
 * Read-only contract for an I/O symbolic with a name, a priority, an enabled flag and a company
 * standard, plus its related IModuleIo and IIoTextItem objects; IIoTextItem points back through
 * IoSymbolic.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoSymbolic : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        string Name { get; }
        int Priority { get; }
        bool Enabled { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IModuleIo> ModuleIos { get; }
        IEnumerable<IIoTextItem> IoTextItems { get; }
    }
}
