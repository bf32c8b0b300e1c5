/*
 * Delegate types for attribute-related UI events. Most take a sender and their own event args.
 * ManuallySelectRow and MultiplyObjectSetValuesEventHandler are internal, so only this assembly
 * can use them; the rest are public.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Takes only the LookUpEditBase involved and has no sender argument, unlike the handlers
    /// below.
    /// </summary>
    internal delegate void ManuallySelectRow(LookUpEditBase lookUpEdit);

    public delegate void AddBoolValueToConfigurationElementEventHandler(
        object sender,
        AddBoolValueToConfigurationElementEventArgs e);

    public delegate void AttributeMainTypeChangedEventHandler(
        object sender,
        AttributeMainTypeChangedEventArgs e);

    public delegate void BooleanValueChangedEventHandler(
        object sender,
        BooleanValueChangedEventArgs e);

    internal delegate void MultiplyObjectSetValuesEventHandler(
        object sender,
        MultiplyObjectSetValuesEventArgs e);

    public delegate void SelectSelectionListValuesEventHandler(
        object sender,
        SelectSelectionListValuesEventArgs e);
}
