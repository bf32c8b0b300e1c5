/*
 * Instance-level contracts: a typical selection exposing its definition's global id, a selectable
 * instance tied to its selection product interface, and an empty marker over module I/O.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceSelectionTypical
    {
        Guid DefinitionGlobalId { get; }
    }

    public interface IInstanceSelectionProductInterfaceAttribute : BusinessObject.ISelectableInstance
    {
        BusinessObject.ISelectionProductInterface SelectionProductInterface { get; }
    }

    public interface IInstanceModuleIo : BusinessObject.IModuleIo
    {
    }
}
