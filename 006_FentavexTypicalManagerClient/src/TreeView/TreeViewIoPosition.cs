namespace Fentavex.TypicalManager.Client.TreeView
{
    using System;
    using System.Collections;
    using BusinessLayer.BusinessObjects;
    using Common.UI.Enums;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Visitors;

    /// <summary>
    /// TreeView for I/O Positions
    /// </summary>
    public class TreeViewIoPosition : TreeViewCollection
    {
        /// <summary>
        /// Data field Name
        /// </summary>
        public const string Field_Name = "Name";

        /// <summary>
        /// Data field I/O type
        /// </summary>
        public const string Field_IoType = "IoType";

        /// <summary>
        /// Data field IO signal type
        /// </summary>
        public const string Field_IoSignalType = "IoSignalType";

        /// <summary>
        /// Data field I/O module name
        /// </summary>
        public const string Field_IoModuleName = "IoModuleName";

        /// <summary>
        /// Data field I/O module function
        /// </summary>
        public const string Field_IoModuleFunction = "IoModuleFunction";

        /// <summary>
        /// Data field position model coding
        /// </summary>
        public const string Field_Coding = "Coding";

        /// <summary>
        /// Data field position model position
        /// </summary>
        public const string Field_Position = "Position";

        /// <summary>
        /// Data field I/O channel
        /// </summary>
        public const string Field_Channel = "Channel";

        /// <summary>
        /// Data field IO address
        /// </summary>
        public const string Field_IoAddress = "IoAddress";

        /// <summary>
        /// Data field I/O terminal
        /// </summary>
        public const string Field_IoTerminal = "IoTerminal";

        /// <summary>
        /// Data field I/O additional value 1
        /// </summary>
        public const string Field_IoAdditionalValue01 = "IoAdditionalValue01";

        /// <summary>
        /// Data field I/O additional value 2
        /// </summary>
        public const string Field_IoAdditionalValue02 = "IoAdditionalValue02";

        /// <summary>
        /// Data field I/O additional value 3
        /// </summary>
        public const string Field_IoAdditionalValue03 = "IoAdditionalValue03";

        /// <summary>
        /// Data field I/O additional value 4
        /// </summary>
        public const string Field_IoAdditionalValue04 = "IoAdditionalValue04";

        /// <summary>
        /// Data field I/O additional value 5
        /// </summary>
        public const string Field_IoAdditionalValue05 = "IoAdditionalValue05";

        /// <summary>
        /// Data field I/O additional value 6
        /// </summary>
        public const string Field_IoAdditionalValue06 = "IoAdditionalValue06";

        /// <summary>
        /// Data field I/O additional value 7
        /// </summary>
        public const string Field_IoAdditionalValue07 = "IoAdditionalValue07";

        /// <summary>
        /// Data field I/O additional value 8
        /// </summary>
        public const string Field_IoAdditionalValue08 = "IoAdditionalValue08";

        /// <summary>
        /// Data field I/O additional value 9
        /// </summary>
        public const string Field_IoAdditionalValue09 = "IoAdditionalValue09";

        /// <summary>
        /// Data field I/O additional value 10
        /// </summary>
        public const string Field_IoAdditionalValue10 = "IoAdditionalValue10";

        /// <summary>
        /// Data field StructureId
        /// </summary>
        public const string Field_StructureId = "StructureId";

        /// <summary>
        /// Data field TagId
        /// </summary>
        public const string Field_TagId = "TagId";

        /// <summary>
        /// Data field TagCodeDescription
        /// </summary>
        public const string Field_TagCodeDescription = "TagCodeDescription";

        /// <summary>
        /// Data field TagCodeDescriptionExtra
        /// </summary>
        public const string Field_TagCodeDescriptionExtra = "TagCodeDescriptionExtra";

        /// <summary>
        /// Data field Tag code description as path
        /// </summary>
        public const string Field_FullTagCodeDescriptionAsPath = "FullTagCodeDescriptionAsPath";

        /// <summary>
        /// Data field ProductId
        /// </summary>
        public const string Field_ProductId = "ProductId";

        /// <summary>
        /// Data field Product name
        /// </summary>
        public const string Field_ProductName = "ProductName";

        /// <summary>
        /// Data field Product name extra
        /// </summary>
        public const string Field_ProductNameExtra = "ProductNameExtra";

        /// <summary>
        /// Data field Product name as path
        /// </summary>
        public const string Field_ProductFullNameAsPath = "ProductFullNameAsPath";

        /// <summary>
        /// Data field Io symbolic
        /// </summary>
        public const string Field_IoSymbolic = "IoSymbolic";

        /// <summary>
        /// Data field IO text item
        /// </summary>
        public const string Field_IoTextItem = "IoTextItem";

        /// <summary>
        /// Data field Priority
        /// </summary>
        public const string Field_Priority = "Priority";

        /// <summary>
        /// Data field Lock
        /// </summary>
        public const string Field_Lock = "Lock";

        /// <summary>
        /// Data field external reference id
        /// </summary>
        public const string Field_ExternalRefId = "External ref id";

        /// <summary>
        /// The station, unit and channel levels each have their own visitor, which is chosen by
        /// runtime type in every switch below.
        /// </summary>
        private readonly VisitorIoPositionIoStation fIoStationVisitor = new();
        private readonly VisitorIoPositionIoUnitBase fIoUnitBaseVisitor = new();
        private readonly VisitorIoPositionIoChannel fIoChannelVisitor = new();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="treeViewType">Type of the <see cref="TreeViewTypes"/></param>
        /// <param name="rootObject">The root object</param>
        internal TreeViewIoPosition(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        /// <inheritdoc />
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // The first matching case wins, so the order matters only if one type derives from
            // another.
            switch (target)
            {
                case IoStation visitorIoStation:

                    return fIoStationVisitor.GetCellValue(TreeViewType, dataFieldName, visitorIoStation);

                case IoUnitBase ioUnitBase:

                    return fIoUnitBaseVisitor.GetCellValue(TreeViewType, dataFieldName, ioUnitBase);

                case IoChannel ioChannel:

                    return fIoChannelVisitor.GetCellValue(TreeViewType, dataFieldName, ioChannel);

                default:

                    // An unknown target type gives a null cell value.
                    return null;
            }
        }

        /// <inheritdoc />
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case IoStation visitorIoStation:

                    return fIoStationVisitor.GetChildObjects(TreeViewType, visitorIoStation);

                case IoUnitBase ioUnitBase:

                    return fIoUnitBaseVisitor.GetChildObjects(TreeViewType, ioUnitBase);

                case IoChannel ioChannel:

                    return fIoChannelVisitor.GetChildObjects(TreeViewType, ioChannel);
            }

            // Unlike the I/O panel view, an unknown target type here gives null, not an empty
            // list.
            return null;
        }

        /// <inheritdoc />
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // Edits on unknown target types are dropped without error.
            switch (target)
            {
                case IoStation ioStation:

                    fIoStationVisitor.SetCellValue(TreeViewType, dataFieldName, ioStation, value);
                    break;

                case IoUnitBase ioUnitBase:

                    fIoUnitBaseVisitor.SetCellValue(TreeViewType, dataFieldName, ioUnitBase, value);
                    break;

                case IoChannel ioChannel:

                    fIoChannelVisitor.SetCellValue(TreeViewType, dataFieldName, ioChannel, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            // Only channels are validated. For stations and units, info is left as it was passed
            // in.
            switch (target)
            {
                case IoChannel ioChannel:

                    fIoChannelVisitor.GetCellError(dataFieldName, ioChannel, info);
                    break;
            }
        }

        /// <inheritdoc />
        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // A null root gives a null root list rather than throwing.
            if (rootObject == null)
            {
                return null;
            }

            // The cast throws InvalidCastException when the root is not a Panel. The panel's
            // stations become the top level of the tree.
            return ((Panel)rootObject).IoStations;
        }
    }
}
