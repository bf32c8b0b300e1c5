/*
 * Backs a tree view of a project's electrical locations. The roots are the electrical
 * configuration returned by the electrical location service for the project taken from the root
 * object, turned into a list. Each node operation is sent, by runtime type, to one of three
 * visitors: ElectricalLocation, TemplateElectrical, or anything implementing
 * ISelectionTypicalElectrical. Unmatched nodes get null values and null children. The public
 * Field_ constants are the data-field names that callers pass in as dataFieldName.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public partial class TreeViewElectricalLocation : TreeViewCollection
    {
        #region Const

        /// <summary>
        /// Data-field names for this tree's columns; GetCellValue and SetCellValue pass the
        /// received name unchanged to the matching visitor.
        /// </summary>
        public const string Field_TypeDisp = "TypeDisp";
        public const string Field_Name = "Name";
        public const string Field_Description = "Description";
        public const string Field_StructureId = "StructureId";
        /// <summary>
        /// Each dotted entry is one string key; nothing here splits it at the dot, so the visitor
        /// must match the whole string.
        /// </summary>
        public const string Field_ProductId = "Product.Id";
        public const string Field_ProductName = "Product.Name";
        public const string Field_ProductNameExtra = "Product.NameExtra";
        public const string Field_ProductFullNameAsPath = "Product.FullNameAsPath";
        public const string Field_Tag = "Tag";
        public const string Field_TagCodeDescription = "TagCodeDescription";
        public const string Field_TagCodeDescriptionExtra = "TagCodeDescriptionExtra";
        public const string Field_FullTagCodeDescriptionAsPath = "FullTagCodeDescriptionAsPath";
        public const string Field_Typical = "Typical";
        public const string Field_IoText = "IoText";
        /// <summary>
        /// These two keys contain a hyphen, so they cannot match a C# member name directly and are
        /// only usable as string keys.
        /// </summary>
        public const string Field_XPosition = "X-Position";
        public const string Field_YPosition = "Y-Position";
        public const string Field_ModuleElectricalFunction = "ModuleElectricalFunction";
        public const string Field_ModuleElectricalName = "ModuleElectricalName";
        public const string Field_ModuleIoPanelName = "ModuleIoPanelName";
        public const string Field_HwPanelName = "HwPanelName";
        public const string Field_IoStationCoding = "IoStationCoding";
        public const string Field_IoUnitCoding = "IoUnitCoding";
        public const string Field_IoAddress = "IoAddress";
        public const string Field_Lock = "Lock";
        public const string Field_NewTemplate = "NewTemplate";
        public const string Field_Direction = "Direction";
        public const string Field_Group = "Group";
        public const string Field_SubGroup = "SubGroup";
        public const string Field_TypicalManufacturer = "TypicalManufacturer";
        public const string Field_ExternalRefId = "ExternalRefId";

        #endregion

        #region Private Member

        /// <summary>
        /// All three visitors are created with the tree and reused for every node of their type.
        /// </summary>
        private readonly VisitorElectricalLocationElectricalLocation fElectricalLocationVisitor =
            new VisitorElectricalLocationElectricalLocation();

        private readonly VisitorElectricalLocationTemplateElectrical fTemplateElectricalVisitor =
            new VisitorElectricalLocationTemplateElectrical();

        private readonly VisitorElectricalLocationSelectionTypicalElectrical fSelectionTypicalVisitor =
            new VisitorElectricalLocationSelectionTypicalElectrical();

        #endregion
        #region constructur
        internal TreeViewElectricalLocation(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        #endregion

        #region Propertys
        /// <summary>
        /// The service is resolved once on first access and then cached in its backing field for
        /// all later calls, including GetRootObjects.
        /// </summary>
        protected IElectricalLocationService ElectricalLocationService =>
            fElectricalLocationService ?? (fElectricalLocationService = ServiceLocator.Get<IElectricalLocationService>());

        #endregion

        /// <summary>
        /// Checks run in order and the first match returns. For example, a TemplateElectrical that
        /// also implements ISelectionTypicalElectrical is read through the template visitor, never
        /// the selection visitor.
        /// </summary>
        protected override object GetCellValue(string dataFieldName, object target)
        {
            if (target is ElectricalLocation)
                return fElectricalLocationVisitor.GetCellValue<ElectricalLocation>(TreeViewType, dataFieldName, target);

            if (target is TemplateElectrical)
                return fTemplateElectricalVisitor.GetCellValue<TemplateElectrical>(TreeViewType, dataFieldName, target);

            if (target is ISelectionTypicalElectrical)
                return fSelectionTypicalVisitor.GetCellValue<ISelectionTypicalElectrical>(TreeViewType, dataFieldName, target);

            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is ElectricalLocation)
                return fElectricalLocationVisitor.GetChildObjects<ElectricalLocation>(TreeViewType, target);

            if (target is TemplateElectrical)
                return fTemplateElectricalVisitor.GetChildObjects<TemplateElectrical>(TreeViewType, target);

            if (target is ISelectionTypicalElectrical)
                return fSelectionTypicalVisitor.GetChildObjects<ISelectionTypicalElectrical>(TreeViewType, target);

            return null;
        }

        /// <summary>
        /// Unlike the reads, these are separate ifs. A TemplateElectrical that also implements
        /// ISelectionTypicalElectrical would be written by the template visitor first and then by
        /// the selection visitor.
        /// </summary>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            if (target is ElectricalLocation)
                fElectricalLocationVisitor.SetCellValue<ElectricalLocation>(TreeViewType, dataFieldName, target, value);

            if (target is TemplateElectrical)
                fTemplateElectricalVisitor.SetCellValue<TemplateElectrical>(TreeViewType, dataFieldName, target, value);

            if (target is ISelectionTypicalElectrical)
                fSelectionTypicalVisitor.SetCellValue<ISelectionTypicalElectrical>(TreeViewType, dataFieldName, target, value);
        }

        /// <summary>
        /// Error info is filled for template and location nodes only; nodes reaching just the
        /// selection-typical branch get no validation here.
        /// </summary>
        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            if (target is TemplateElectrical)
                fTemplateElectricalVisitor.GetCellError<TemplateElectrical>(dataFieldName, target, info);
            
            
            if (target is ElectricalLocation)
                fElectricalLocationVisitor.GetCellError<ElectricalLocation>(dataFieldName, target, info);
        }

        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // The project is taken from the root object and then passed to the service query
            // below.
            rootObject.Cast<IProject>(out var project);
            // ToList materializes the query result into a List, which satisfies the IList return
            // type.
            return ElectricalLocationService.GetElectricalConfigByProject(project).ToList();
        }
    }
}
