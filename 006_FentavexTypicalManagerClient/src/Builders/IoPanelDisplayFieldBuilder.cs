/*
 * Defines the columns of the I/O panel product grid and the subsets of them used for import and
 * export. Each named column is an expression-bodied property, so every read constructs a new
 * GridField. As a result, Create, GetImportable, GetExportable and the two mandatory-name lists
 * never share column objects with each other or with earlier calls. Field names come from nameof
 * on the wrapper interface, which keeps them in step with its property names.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using IoPanel = Fentavex.TypicalManager.Interface.PresentationLayer.IIoPanelProductWrapper;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System.Collections.Generic;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Interfaces.Import;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.PresentationLayer;

    internal class IoPanelDisplayFieldBuilder : IImportableGridFields, IExportableGridFields
    {
        /// <summary>
        /// Each of these properties returns a new instance on every access, so changing one
        /// returned column does not affect any list built before or after.
        /// </summary>
        internal GridField GridFieldStructureId => new GridField(typeof(string), nameof(IIoPanelProductWrapper.StructureId), Resources.Gridheader_StructureId);
        internal GridField GridFieldModuleName => new GridField(typeof(string), nameof(IIoPanelProductWrapper.ModuleName), Resources.GridHeader_ModuleName);
        internal GridField GridFieldModuleFunction => new GridField(typeof(string), nameof(IIoPanelProductWrapper.ModuleFunction), Resources.Gridheader_ModuleFunction);
        internal GridField GridFieldPanelName => new GridField(
            typeof(string),
            nameof(IIoPanelProductWrapper.PanelName),
            Resources.Gridheader_PanelName,
            false,
            lookupType: GridFieldDisplayFieldType.LookUpText);
        internal GridField GridFieldTagId => new GridField(typeof(string), nameof(IIoPanelProductWrapper.TagId), Resources.Gridheader_TagId);
        /// <summary>
        /// Private, unlike its neighbours, so outside this class the product ID column is reachable
        /// only through Create and GetImportable.
        /// </summary>
        private GridField GridFieldProductId => new GridField(typeof(string), nameof(IIoPanelProductWrapper.ProductId), Resources.Gridheader_ProductId);

        /// <summary>
        /// Returns seventeen columns in display order, and the last four start hidden. The
        /// configuration status column has a single space as its header, and its field name
        /// contains a space, so it cannot match a wrapper property.
        /// </summary>
        internal List<GridField> Create()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.Name), Resources.Gridheader_Name),
                GridFieldStructureId,
                GridFieldModuleName,
                GridFieldModuleFunction,
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.IoSymbolicName), Resources.GridheaderIoSymbolic),
                GridFieldTagId,
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.Description), Resources.Gridheader_Description),
                GridFieldProductId,
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.ProductNameTranslated), Resources.Gridheader_ProductName),
                GridFieldPanelName,
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.IoTypeName), Resources.Gridheader_IoType),
                new GridField(typeof(string), nameof(IIoPanelProductWrapper.IoSignalTypeName), Resources.Gridheader_IoSignalType),
                new GridField(typeof(string), "Configuration status", " ", true),
                new GridField(
                    typeof(string),
                    nameof(IIoPanelProductWrapper.TagCodeDescription),
                    Resources.Gridheader_TagCodeDescription)
                 {
                     Visible = false
                 },
                new GridField(
                    typeof(string),
                    nameof(IIoPanelProductWrapper.TagCodeDescriptionExtra),
                    Resources.Gridheader_TagCodeDescriptionExtra)
                {
                    Visible = false
                },
                new GridField(
                    typeof(string),
                    nameof(IIoPanelProductWrapper.ProductNameExtra),
                    Resources.Gridheader_ProductNameExtra)
                 {
                     Visible = false
                 },
                new GridField(typeof(int), nameof(IIoPanelProductWrapper.SequenceNumber), Resources.Gridheader_SequenceNumber, true) { Visible = false }
            };
        }

        /// <summary>
        /// Six importable columns. GetImportableMandatoryNames and GetImportableOneMandatoryName
        /// together cover five of them, which leaves product ID as the only importable column in
        /// neither list.
        /// </summary>
        public List<GridField> GetImportable()
        {
            return new List<GridField>
            {
                GridFieldModuleName,
                GridFieldModuleFunction,
                GridFieldPanelName,
                GridFieldProductId,
                GridFieldStructureId,
                GridFieldTagId
            };
        }

        /// <summary>
        /// Export uses four columns, none of them tag ID or product ID, listed in a different order
        /// from GetImportable.
        /// </summary>
        public List<GridField> GetExportable()
        {
            return new List<GridField>
            {
                GridFieldPanelName,
                GridFieldModuleFunction,
                GridFieldModuleName,
                GridFieldStructureId
            };
        }

        /// <summary>
        /// Panel name, module function and module name, each of which is also returned by
        /// GetImportable.
        /// </summary>
        internal List<GridField> GetImportableMandatoryNames()
        {
            return new List<GridField>
            {
                GridFieldPanelName,
                GridFieldModuleFunction,
                GridFieldModuleName
            };
        }

        /// <summary>
        /// Structure ID and tag ID, kept apart from the list of mandatory names.
        /// </summary>
        internal List<GridField> GetImportableOneMandatoryName()
        {
            return new List<GridField> { GridFieldStructureId, GridFieldTagId };
        }

    }
}
