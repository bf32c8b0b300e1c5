/*
 * I/O module contract with settable lock flag, signal type, symbolic, text item and channel;
 * read-only spare flag, I/O type and panel; and the electrical, software and document modules
 * related to it. Unlike the document and electrical module contracts it does not extend ILinkedIO,
 * and it also offers the allowed signal types both as objects and as a string.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleIo : IModuleBase, IProductRelatable
    {
        bool IsLocked { get; set; }
        bool IsSpare { get; }

        IIoSignalType IoSignalType { get; set; }

        IIoSymbolic IoSymbolic { get; set; }

        IIoTextItem IoTextItem { get; set; }
        IIoType IoType { get; }
        IPanel Panel { get;}

        IIoChannel IoChannel { get; set; }

        IEnumerable<IIoSignalType> AllowedIoSignalTypes { get; }
        IEnumerable<IModuleElectrical> ModuleElectricals { get;}
        IEnumerable<IModuleSoftware> ModuleSoftwares { get; }
        IEnumerable<IModuleDocument> ModuleDocuments { get; }

        /// <summary>
        /// The Is...Editable getters report editability per member; IoType and IsSpare have such
        /// flags even though this interface gives those two no setter.
        /// </summary>
        bool IsIoTypeEditable { get; }
        bool IsAllowedIoSignalTypeEditable { get; }
        string AllowedIoSignalTypesAsString { get; }
        bool IsIoSignalTypeEditable { get; }
        bool IsSpareEditable { get; }
        bool HasAssignedModuleIoInDerived { get; }
        bool IsAssigned { get; }
    }
}
