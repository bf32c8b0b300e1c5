/*
 * Controller for configuring a hardware product in the project configuration form. On
 * initialization it adds the shared configuration map control to the form. Saving commits all
 * pending changes. On close it stores a per-user setting whose value depends on how the form was
 * closed, unless the close was cancelled or the form was opened from a build order.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using System;
using System.ComponentModel;

using Common.UI;
using Common.UI.Extensions;
using Common.UI.Interfaces.Forms;

using Business;
using Interfaces;
using Fentavex.TypicalManager.Utils.Enums;

using Interface.BusinessLayer.Basic;
using Interface.BusinessLayer.BusinessObject;


internal class ProductConfigurationHardwareProductController : ProductConfigurationBaseController<IHardwareProduct, IProductConfigurationProjectForm>
{
    public ProductConfigurationHardwareProductController(IProductConfigurationMapProjectController productConfigurationMapBaseController, IProductConfigurationProjectForm productConfigurationForm)
        : base(productConfigurationMapBaseController, productConfigurationForm)
    {
            
    }

    /// <summary>
    /// The session is read from the global business services each time it is needed, so it follows
    /// whatever session is current rather than one captured at construction.
    /// </summary>
    protected override IContextSession ContextSession { get => BusinessServices.Data.CurrentSession; }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        AddControl(ConfigurationMapBaseUC);
    }

    public override bool SaveChangesAndProceed()
    {
        // Always returns true once the commit returns, so the caller proceeds after every save.
        CommitAllChanges();
        return true;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // A cancelled close, or a form opened from a build order, leaves the stored user setting
        // unchanged.
        if (e.Cancel || IsProductConfigurationFromBuildOrderActiveFormTag)
        {
            return;
        }

        switch (this.ProductConfigurationForm.ClosingType)
        {
            case ClosingType.Save:
                // A normal save clears the value stored under this controller's settings key.
                BusinessServices.UserSetting.Set(GetUserSettingsKey(), string.Empty);
                break;
            case ClosingType.Forced:
                // A forced close keeps the definition id as text. If there is no product
                // structure, the `?.` yields null and an empty string is stored instead.
                BusinessServices.UserSetting.Set(GetUserSettingsKey(), this.ProductStructure?.DefinitionId.ToString() ?? string.Empty);
                break;
            default:
                // Any other closing type throws, with the enum member's name as the message.
                throw new NotSupportedException(Enum.GetName(typeof(ClosingType), this.ProductConfigurationForm.ClosingType));
        }
    }
}
