namespace Fentavex.TypicalManager.Services
{
    internal class AdministratorRoleProvider : TypicalServiceBase, IUserProfileRepository
    {
        #region fields

        /// <summary>
        /// User name this provider treats as the administrator.
        /// </summary>
        private const string adminUserName = "Administrator";

        #endregion fields

        #region constructor

        public AdministratorRoleProvider()
        {
        }

        #endregion constructor

    }
}
