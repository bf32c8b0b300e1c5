/*
 * Handler types for product configuration events: BeeFinity checks, copying levels and panels,
 * creating levels and removing configurations. Each pairs a first parameter with its own event
 * args.
 */
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void CompanyStandardBeeFinityEventHandler(
        object sender,
        CompanyStandardBeeFinityEventArgs e);

    /// <summary>
    /// Unlike the other handlers, the first parameter is typed as IFentavexBase rather than object.
    /// </summary>
    public delegate void ConfigurationRemovedEventHandler(
        IFentavexBase fentavexBase,
        ConfigurationEditConfigurationRemovedEventArgs e);

    /// <summary>
    /// Takes CreateLevelEventArgs, a different args type from the CreateNewLevelEventArgs that
    /// CreateNewLevelEventHandler takes.
    /// </summary>
    public delegate void CopyLevelEventHandler(
        object sender,
        CreateLevelEventArgs e);

    public delegate void CopyPanelEventHandler(
        object sender,
        CopyPanelEventArgs e);

    public delegate void CreateNewLevelEventHandler(
        object sender,
        CreateNewLevelEventArgs e);

    /// <summary>
    /// Handler taking a sender and the args for a BeeFinity validation.
    /// </summary>
    public delegate void ValidateBeeFinityEventHandler(
        object sender,
        ValidateBeeFinityEventArgs e);
}
