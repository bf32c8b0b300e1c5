/*
 * Declares the shared shape of every typical selection: name, file and image paths, template flag,
 * ids, the typical and product it belongs to, and its variables. The document, electrical and
 * software selections extend it.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalBase : IFentavexBase, IType, ILinked, ISequenceNumber, ISelectable
    {
        string Name { get; }
        string FileName { get; }
        string TypicalImagePath { get; }
        bool IsTemplateTypical { get; }
        /// <summary>
        /// Three Guids sit beside the Typical object reference: TypicalId, DefinitionId and
        /// GlobalId.
        /// </summary>
        Guid TypicalId { get; }
        Guid DefinitionId { get; }
        Guid GlobalId { get; }
        ITypicalBase Typical { get; }
        IProduct Product { get; }
        IEnumerable<ITypicalVariable> TypicalVariables { get; }
    }
}
