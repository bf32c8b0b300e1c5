/*
 * Looks up selection typicals by typical Guid and walks from a typical to the selections of its
 * root modules and root templates. There is one pair of methods for each kind: electrical,
 * document and software. Clone copies a typical using an ITransferInfo, and IsTypicalInUse answers
 * whether a typical is in use.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface ITypicalService  
    {
        ISelectionTypicalElectrical GetSelectionByTypicalId(Guid typicalId);
        ISelectionTypicalElectrical GetInstanceSelectionByTypicalId(Guid typicalId);
        ITypicalBase Clone(ITypicalBase target, ITransferInfo transferInfo);
        IEnumerable<ISelectionTypicalBase> GetRootSelectionTypicalsByTypicalId(Guid typicalId);
        IEnumerable<ISelectionTypicalElectrical> GetElectricalsOfRootModule(ITypicalElectrical typical);
        IEnumerable<ISelectionTypicalElectrical> GetElectricalsOfRootTemplate(ITypicalElectrical typical);
        IEnumerable<ISelectionTypicalDocument> GetDocumentsOfRootModules(ITypicalDocument typical);
        IEnumerable<ISelectionTypicalDocument> GetDocumentsOfRootTemplate(ITypicalDocument typical);
        IEnumerable<ISelectionTypicalSoftware> GetSoftwaresOfRootModule(ITypicalSoftware typical);
        IEnumerable<ISelectionTypicalSoftware> GetSoftwaresOfRootTemplate(ITypicalSoftware typical);
        bool IsTypicalInUse(ITypicalBase typical);
    }
}
