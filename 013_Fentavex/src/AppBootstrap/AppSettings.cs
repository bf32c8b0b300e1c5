using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace AppBootstrap
{
    /// <summary>
    /// One shared instance of T, under the two names the services read it by.
    /// </summary>
    internal static class AppSettings<T> where T : new()
    {
        public static T Instance { get; } = new T();

        public static T Current => Instance;
    }

    /// <summary>
    /// The linking, the sessions and the logged-in context of the services, under the names the
    /// report and document services reach them by.
    /// </summary>
    internal sealed class LinkingModule
    {
        private readonly LoginCache fLoginCache = new LoginCache();

        public LoginCache PersistenceManager => fLoginCache;
        public LoginCache Session => fLoginCache;
        public LoginCache LoginCache => fLoginCache;
        public LoginCache Current => fLoginCache;
    }

    /// <summary>
    /// Forwards to the kernel's linker, data service, project service and the application context.
    /// </summary>
    internal sealed class LoginCache
    {
        private static ILinkerService Linker => ServiceLocator.Get<ILinkerService>();
        private static IDataService Data => ServiceLocator.Get<IDataService>();

        public CompanyStandard CompanyStandard => CompanyStandardAccessor.CompanyStandard;
        public CompanyStandard CurrentCompanyStandard => CompanyStandard;
        public IProject ActiveProject => ServiceLocator.Get<IProjectService>().ActiveProject;
        public ApplicationContext.LoggedInUser LoggedIn => ApplicationContext.Instance.LoggedIn;
        public UnitOfWork UnitOfWork => Data.UnitOfWork;
        public string FailMessage => Linker.FailMessage;

        public bool Accepts(ILinkedOwner owner, ILinked source) => Linker.Accepts(owner, source);
        public bool Accepts(ILinkedOwner owner, IList<ILinked> sources) => Linker.Accepts(owner, sources);
        /// <summary>
        /// A report belongs to its company standard through their association.
        /// </summary>
        public void Link(CompanyStandard companyStandard, Report report) => companyStandard.Reports.Add(report);
        public ILinked Link(ILinkedOwner owner, ILinked source) => Linker.Link(owner, source);
        public ILinked Link(ILinkedOwner owner, ILinked source, int sequenceNumber) => Linker.Link(owner, source, sequenceNumber);
        public IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber) => Linker.Link(owner, sources, sequenceNumber);
        public ILinked UnLink(ILinkedOwner owner, ILinked linkedObject) => Linker.UnLink(owner, linkedObject);
        public XPCollection<T> XpoFindAll<T>(Session session, CriteriaOperator criteria) => Data.XpoFindAll<T>(session, criteria);
        public NestedUnitOfWork CreateIsolatedUnitOfWork() => Data.CreateIsolatedUnitOfWork();
        public void CommitIsolatedChanges() => Data.CommitIsolatedChanges(false);
        public void CancelIsolatedChanges() => Data.CancelIsolatedChanges();
    }
}
