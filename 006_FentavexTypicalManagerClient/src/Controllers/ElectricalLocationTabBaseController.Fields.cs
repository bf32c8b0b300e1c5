/*
 * Lazy services are built only when Value is first read. Project and TabUC can be read by
 * subclasses but set only inside this class. Data reads BusinessServices.Data again on every
 * access.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// What the tab controller keeps: its services, the project and tree control of its tab, and the state of a drop
    /// while the multiply dialog runs.
    /// </summary>
    internal abstract partial class ElectricalLocationTabBaseController
    {
        /// <summary>
        /// Readonly fixes only the list object; entries can still be added and removed.
        /// </summary>
        private readonly List<Guid> fNewlyLinkedTypicals;

        private MultiplyObjectTypeForm fMultiplyObjectTypeForm;

        /// <summary>
        /// Each drag keeps a dragged item and its target, one pair for electrical templates and one
        /// for location levels, plus the insert position. This lets the drop finish after the
        /// multiply dialog closes.
        /// </summary>
        private ITemplateElectrical fDraggedTemplateElectrical;

        private IFentavexBase fTargetTemplateElectrical;

        private LocationLevelElectrical fDraggedElectricalLocationLevel;

        private IFentavexBase fTargetElectricalLocationLevel;

        private DragInsertPosition fDragInsertPosition;

        protected IElectricalLocationDisplayFieldsBuilder ElectricalLocationDisplayFieldsBuilder { get; }

        protected IAttributeController AttributeController { get; }

        protected IElectricalService ElectricalService { get; }

        protected Lazy<IElectricalLocationGenerateController> ElectricalLocationGenerateController { get; }

        protected Lazy<ITreeViewService> TreeViewService { get; }

        protected Lazy<IAnalyticsManager> AnalyticsManager { get; }

        protected IProject Project { get; private set; }

        protected IElectricalLocationUC TabUC { get; private set; }

        private IDataService Data => BusinessServices.Data;
    }
}
