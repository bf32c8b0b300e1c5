namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The current user's permissions, module permissions among them.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private ICurrentUserContext fUserPermissions;

        public ICurrentUserContext UserPermissions
        {
            get { return this.fUserPermissions ?? (this.fUserPermissions = ServiceLocator.Get<ICurrentUserContext>()); }
        }
    }
}
