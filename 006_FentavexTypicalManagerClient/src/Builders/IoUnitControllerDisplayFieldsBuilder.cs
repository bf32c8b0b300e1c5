/*
 * Builds the column sets for the I/O unit editor: the unit list for a given unit type, the I/O
 * type start-address detail and the I/O channel detail. Two columns carry button handlers that do
 * nothing themselves; they only re-raise OnDeleteProduct or OnConfigureIoChannels, so the clicks
 * reach whoever subscribes to this builder. The I/O format lookup is read from the active company
 * standard through the service locator at build time.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System;
    using System.Collections.Generic;

    using DevExpress.Data;
    using DevExpress.XtraEditors.Controls;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Utils.Enums;
    using Fentavex.TypicalManager.Client.Controllers.Io;

    public sealed class IoUnitControllerDisplayFieldsBuilder : IIoUnitControllerDisplayFieldsBuilder
    {
        /// <summary>
        /// Raised when the product ID column's button is pressed. With no subscriber, the press has
        /// no effect.
        /// </summary>
        public event ButtonPressedEventHandler OnDeleteProduct;

        public event EventHandler OnConfigureIoChannels;

        List<GridField> IIoUnitControllerDisplayFieldsBuilder.GetDisplayFieldsIoUnitTypes(
            IoUnitType ioUnitType)
        {
            // Only the three listed unit types get a header. Any other value leaves the name
            // column with an empty header, and the remaining columns are still built.
            string nameHeader = string.Empty;
            switch (ioUnitType)
            {
                case IoUnitType.IoCpuUnit:
                    nameHeader = Resources.Gridheader_IoCpuUnitName;
                    break;
                case IoUnitType.IoUnit:
                    nameHeader = Resources.Gridheader_IoUnitName;
                    break;
                case IoUnitType.IoUtilityUnit:
                    nameHeader = Resources.Gridheader_IoUtilityUnitName;
                    break;
            }

            // Fetched before the unit-type check, so the active company's formats are read on
            // every call, including for utility units that never show them.
            var formatList = Fentavex.TypicalManager.ServiceLocator.Get<Fentavex.TypicalManager.Services.ICompanyStandardRepository>().ActiveCompany.IOFormats;
            var result = new List<GridField>();
            result.Add(new GridField(typeof(string), nameof(IoUnitUtility.Name), nameHeader, false, ColumnSortOrder.Ascending,
                    isEnable: true, visibility: false));
            result.Add(new GridField(typeof(string), nameof(IoUnitUtility.Description), Resources.Gridheader_IoUnitDescription,
                    false));

            // Only CPU units and plain I/O units get the format column. For any other type it is
            // skipped, so the list has seven columns instead of eight.
            if (ioUnitType == IoUnitType.IoCpuUnit || ioUnitType == IoUnitType.IoUnit)
            {
                // The lookup uses the format's Name both as the stored value and as the only
                // member shown.
                result.Add(new GridField(typeof(string), nameof(IoUnit.IoFormat) + "!", Resources.Gridheader_IoFormatName,
                    false, lookupType: GridFieldDisplayFieldType.LookUp)
                {
                    Lookup = new GridFieldLookupData(formatList, valueMember: nameof(IoFormat.Name), lookupMembers: new List<string> { nameof(IoFormat.Name) })
                });
            }

            // The dotted field name binds the column to the Id of the unit's Product. Its button
            // click is routed to DoDeleteProduct.
            result.Add(new GridField(typeof(string), nameof(IoUnitUtility.Product) + ".Id", Resources.Gridheader_ProductId,
                    false, lookupType: GridFieldDisplayFieldType.LookUpText)
            {
                CustomButtonEditClickEventHandler = DoDeleteProduct
            });
            result.Add(new GridField(typeof(string), nameof(IoUnitUtility.Group), Resources.Gridheader_Group,
                    false));
            result.Add(new GridField(typeof(string), nameof(IoUnitUtility.SubGroup), Resources.Gridheader_SubGroup,
                    false));
            result.Add(new GridField(typeof(bool), nameof(IoUnitUtility.Enabled), Resources.Gridheader_Enable,
                    false));
            // A read-only, unbound checkbox column whose field name does not come from
            // IoUnitUtility.
            result.Add(new GridField(typeof(UnboundColumnType), "Used", Resources.Gridheader_InUse,
                    readOnly: true, lookupType: GridFieldDisplayFieldType.Checkbox, drawNullDisabled: true));
            return result;
        }

        List<GridField> IIoUnitControllerDisplayFieldsBuilder.GetDetailFieldsIoStartAddresses()
        {
            var result = new List<GridField>();
            // Both IoType columns use dotted paths into the related I/O type. Only the start
            // address column gets false as its fourth argument.
            result.Add(new GridField(typeof(string), nameof(IoTypeStartAddress.IoType) + ".Name",
                Resources.Gridheader_IoType, true));
            result.Add(new GridField(typeof(string), nameof(IoTypeStartAddress.IoType) + ".Description",
                Resources.Gridheader_IOTypeDescription, true));
            result.Add(new GridField(typeof(int), nameof(IoTypeStartAddress.StartAddress), Resources.Gridheader_IoTypeStartAddress,
                    false));

            return result;
        }

        /// <summary>
        /// The I/O type column takes ioTypesAsString as its field name and is built through the
        /// shared helper with readOnly false. Sequence number is the sort column.
        /// </summary>
        List<GridField> IIoUnitControllerDisplayFieldsBuilder.GetDetailFieldsIoChannels(string ioTypesAsString)
        {
            var result = new List<GridField>();
            result.Add(new GridField(typeof(string), nameof(IoChannel.Channel),
                    Resources.Gridheader_Channel));
            result.Add(GetIoTypeGridField(false, ioTypesAsString));
            result.Add(new GridField(typeof(string), nameof(IoChannel.Position),
                    Resources.Gridheader_Position));
            result.Add(new GridField(typeof(int), nameof(IoChannel.SequenceNumber),
                    Resources.Gridheader_SequenceNumber, true, ColumnSortOrder.Ascending, false));

            return result;
        }

        /// <summary>
        /// Explicit interface member that delegates to the private helper, which this class also
        /// calls directly from GetDetailFieldsIoChannels.
        /// </summary>
        GridField IIoUnitControllerDisplayFieldsBuilder.GetIoTypeGridField(
            bool readOnly, string ioTypesAsString) => GetIoTypeGridField(readOnly, ioTypesAsString);

        /// <summary>
        /// Each call creates a new column whose button click raises OnConfigureIoChannels through
        /// DoConfigureIoChannels.
        /// </summary>
        private GridField GetIoTypeGridField(bool readOnly, string ioTypesAsString) =>
            new GridField(
                    typeof(UnboundColumnType),
                    ioTypesAsString,
                    Resources.Gridheader_Types,
                    readOnly,
                    lookupType: GridFieldDisplayFieldType.ConfigureGrid)
            {
                CustomButtonEditClickEventHandler = DoConfigureIoChannels
            };

        /// <summary>
        /// Forwards the sender and arguments unchanged. The null-conditional call turns a press
        /// with no subscriber into a no-op.
        /// </summary>
        private void DoDeleteProduct(object sender, ButtonPressedEventArgs e)
        {
            this.OnDeleteProduct?.Invoke(sender, e);
        }

        /// <summary>
        /// Same forwarding pattern as DoDeleteProduct, for the I/O types column's button.
        /// </summary>
        private void DoConfigureIoChannels(object sender, EventArgs e)
        {
            this.OnConfigureIoChannels?.Invoke(sender, e);
        }
    }
}
