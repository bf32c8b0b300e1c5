/*
 * Builds grid field lists for IO unit types, IO start addresses and IO channels. It also raises
 * events for deleting a product through a button press and for configuring IO channels.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Controllers.Io;

public interface IIoUnitControllerDisplayFieldsBuilder
{
    event ButtonPressedEventHandler OnDeleteProduct;
    event EventHandler OnConfigureIoChannels;
    
    List<GridField> GetDisplayFieldsIoUnitTypes(IoUnitType ioUnitType);
    List<GridField> GetDetailFieldsIoStartAddresses();
    /// <summary>
    /// The IO types are passed as a single string and not as a collection.
    /// </summary>
    List<GridField> GetDetailFieldsIoChannels(string ioTypesAsString);
    GridField GetIoTypeGridField(bool readOnly, string ioTypesAsString);
}
