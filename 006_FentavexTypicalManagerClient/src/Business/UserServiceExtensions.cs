/*
 * Deletes stored UserSetting rows: either the logged-in user's or, with null criteria, all of
 * them. It then commits the data service's unit of work and shows the number deleted in an
 * information dialog.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using System.Linq;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

    /// <summary>
    /// The developer menu's clean-up of stored user settings: the logged-in user's or everybody's.
    /// </summary>
    public static class UserServiceExtensions
    {
        public static void DeleteUserSetting(this IUserService users, IFormDialogController dialog)
            => Delete(dialog, CriteriaOperator.Parse("User.Oid = ?", Controllers.TmClientApplicationController.Instance.LoggedInUser?.Oid));

        public static void DeleteAllUserSetting(this IUserService users, IFormDialogController dialog)
            => Delete(dialog, null);

        private static void Delete(IFormDialogController dialog, CriteriaOperator criteria)
        {
            var data = ServiceLocator.Get<IDataService>();
            // Copying to a list first fixes the set of rows being deleted and keeps its Count for
            // the message after the commit.
            var settings = new XPCollection<UserSetting>(data.UnitOfWork, criteria).ToList();
            foreach (var setting in settings)
                setting.Delete();
            // Nothing deleted above is saved until this commit.
            data.CommitAll(data.UnitOfWork);
            dialog.ShowInformationDialog(settings.Count.ToString());
        }
    }
}
