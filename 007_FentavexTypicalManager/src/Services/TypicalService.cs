/*
 * Answers questions about typicals and their selection records against one XPO unit of work taken
 * from a ServiceContainer that each TypicalService instance owns. The in-use check and the
 * GlobalId lookups build criteria from LINQ expressions or parsed strings. The instance lookup
 * tries InstanceSelectionTypicalElectricalDE first and falls back to the plain electrical
 * selection. Clone picks a copy constructor by the typical's runtime type. The root queries filter
 * selections by typical and by the IsRoot flag of the linked module or template, running through
 * the ServiceLocator2 data service but on this instance's Session.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;


namespace Fentavex.TypicalManager.Services
{
    public class TypicalService : ITypicalService
    {
        #region fields
        /// <summary>
        /// Each TypicalService gets its own ServiceContainer, and Session reads that container's
        /// unit of work on every access.
        /// </summary>
        protected readonly ServiceContainer Container = new ServiceContainer();
        #endregion fields


        #region constructor
        public TypicalService()
        {
        }
        #endregion constructor

        #region properties
        /// <summary>
        /// Property is Database Session! 
        /// Single UnitOfWork so performance greater
        /// </summary>
        public Session Session
        {
            get { return this.Container.DataService.UnitOfWork; }
        }
        #endregion properties


        #region methods
        /// <summary>
        /// Search for a Typical in the Selection-Modules!
        /// </summary>
        /// <param name="typical"></param>
        /// <returns></returns>
        public bool IsTypicalInUse(ITypicalBase typical)
        {
            // Typical is in Selection?
            XPCollection<SelectionTypicalBase> selectionList = new XPCollection<SelectionTypicalBase>(PersistentCriteriaEvaluationBehavior.InTransaction, Session, XPQuery<SelectionTypicalBase>.TransformExpression(Session, x => x.Typical == typical)) { TopReturnedObjects = 1 };
            // InTransaction lets the query also see objects created or changed in the unit of work
            // but not yet committed, and TopReturnedObjects = 1 caps the fetch at one row, so
            // Count is either 0 or 1.
            return selectionList.Count > 0;
        }

        /// <summary>
        /// Get SelectionTypical by global ID
        /// </summary>
        /// <param name="typicalId"></param>
        /// <returns></returns>
        public ISelectionTypicalElectrical GetSelectionByTypicalId(Guid typicalId)
        {
            // The query runs through the ServiceLocator2 data service but against this instance's
            // Session.
            return ContextAccessor<ServiceLocator2>.Instance.DataService.Find<SelectionTypicalElectrical>(Session, XPQuery<SelectionTypicalElectrical>.TransformExpression(Session, x => x.GlobalId == typicalId));
        }

        /// <summary>
        /// Get SelectionTypical by global ID!
        /// Instance search only !
        /// </summary>
        /// <param name="typicalId"></param>
        /// <returns></returns>
        public ISelectionTypicalElectrical GetInstanceSelectionByTypicalId(Guid typicalId)
        {
            // Casting a null find result to IInstanceElectricalTypical stays null; the converted
            // result then decides whether the fallback below runs.
            ISelectionTypicalElectrical result = ElectricalTypicalSelectors.ToSelectionTypical((IInstanceElectricalTypical)ContextAccessor<ServiceLocator2>.Instance.DataService.Find<InstanceSelectionTypicalElectricalDE>(Session, XPQuery<InstanceSelectionTypicalElectricalDE>.TransformExpression(Session, x => x.GlobalId == typicalId)));
            // When the instance search yields nothing, the general electrical lookup by the same
            // GlobalId is tried, so a null here means neither search matched.
            return result ?? GetSelectionByTypicalId(typicalId);
        }

        /// <summary>
        /// Clone Typical
        /// </summary>
        /// <param name="target">Target Typical</param>
        /// <returns></returns>
        public ITypicalBase Clone(ITypicalBase target, ITransferInfo transferInfo)
        {
            // Type patterns never match null, so a null target falls to default and throws
            // NotSupportedException, like any unlisted typical type; each case passes Session and
            // transferInfo to that type's copy constructor.
            switch (target)
            {
                case TypicalElectrical typicalE:
                    return new TypicalElectrical(Session, typicalE, transferInfo);

                case TypicalDocument typicalD:
                    return new TypicalDocument(Session, typicalD, transferInfo);

                case TypicalScada typicalS:
                    return new TypicalScada(Session, typicalS, transferInfo);

                case TypicalLogical typicalL:
                    return new TypicalLogical(Session, typicalL, transferInfo);
                default:
                    throw new NotSupportedException("Typical is not known default!");
            }

        }

        /// <summary>
        /// Get SelectionTypicals of Typical that are Root!
        /// </summary>
        /// <param name="typicalId"></param>
        /// <returns></returns>
        public IEnumerable<ISelectionTypicalBase> GetRootSelectionTypicalsByTypicalId(Guid typicalId)
        {
            // The Guid is bound through the ? parameter as a value rather than spliced into the
            // criteria text.
            CriteriaOperator criteria = CriteriaOperator.Parse("Typical.GlobalId = ?", typicalId);
            // Unlike the other queries, this one uses the ServiceLocator2 unit of work instead of
            // Session; the XPCollection is returned unloaded and fetches its rows when first
            // enumerated.
            XPCollection<SelectionTypicalBase> selectionList = new XPCollection<SelectionTypicalBase>(PersistentCriteriaEvaluationBehavior.InTransaction, ContextAccessor<ServiceLocator2>.Instance.DataService.UnitOfWork, criteria);
            return selectionList;
        }

        public IEnumerable<ISelectionTypicalElectrical> GetElectricalsOfRootModule(ITypicalElectrical typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            // Matches selections of this typical whose ModuleElectrical has IsRoot set; the next
            // method runs the same query with TemplateElectrical.
            CriteriaOperator criteria = XPQuery<SelectionTypicalElectrical>.TransformExpression(Session, x => x.Typical == typical && x.ModuleElectrical.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalElectrical>(Session, criteria);
        }
        public IEnumerable<ISelectionTypicalElectrical> GetElectricalsOfRootTemplate(ITypicalElectrical typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            CriteriaOperator criteria = XPQuery<SelectionTypicalElectrical>.TransformExpression(Session, x => x.Typical == typical && x.TemplateElectrical.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalElectrical>(Session, criteria);
        }

        public IEnumerable<ISelectionTypicalDocument> GetDocumentsOfRootModules(ITypicalDocument typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            // Document counterpart of the electrical root queries, using ModuleDocument here and
            // TemplateDocument in the next method.
            CriteriaOperator criteria = XPQuery<SelectionTypicalDocument>.TransformExpression(Session, x => x.Typical == typical && x.ModuleDocument.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalDocument>(Session, criteria);
        }
        public IEnumerable<ISelectionTypicalDocument> GetDocumentsOfRootTemplate(ITypicalDocument typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            CriteriaOperator criteria = XPQuery<SelectionTypicalDocument>.TransformExpression(Session, x => x.Typical == typical && x.TemplateDocument.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalDocument>(Session, criteria);
        }

        public IEnumerable<ISelectionTypicalSoftware> GetSoftwaresOfRootModule(ITypicalSoftware typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            // Software counterpart, filtering on ModuleSoftware here and on TemplateSoftware in
            // the next method.
            CriteriaOperator criteria = XPQuery<SelectionTypicalSoftware>.TransformExpression(Session, x => x.Typical == typical && x.ModuleSoftware.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalSoftware>(Session, criteria);
        }
        public IEnumerable<ISelectionTypicalSoftware> GetSoftwaresOfRootTemplate(ITypicalSoftware typical)
        {
            ArgumentGuard.CastAs<Session>(Session, nameof(Session));
            CriteriaOperator criteria = XPQuery<SelectionTypicalSoftware>.TransformExpression(Session, x => x.Typical == typical && x.TemplateSoftware.IsRoot);
            return ContextAccessor<ServiceLocator2>.Instance.DataService.FindAll<SelectionTypicalSoftware>(Session, criteria);
        }

        #endregion methods

    }
}
