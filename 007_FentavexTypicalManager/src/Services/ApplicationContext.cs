/*
 * Holds application-wide state: the active company standard, project, application level and
 * language, plus a logged-in user record and a project view state. The user record and the view
 * state are created once in the constructor. Article settings and the IBeeFinityContext API
 * members are read from the current CompanyStandard on every access, so they follow any
 * reassignment. They fall back to default values (null or false) while no standard is set. The
 * constructor is private; ServiceHub reaches the object through ApplicationContext.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BeeFinity;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class ApplicationContext : ContextAccessor<ApplicationContext>, IBeeFinityContext
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, so LoggedIn always returns the same
        /// object and callers change its members instead.
        /// </summary>
        private readonly LoggedInUser _loggedIn;
        private readonly ProjectViewState _projectView;

        private ApplicationContext()
        {
            _loggedIn = new LoggedInUser();
            _projectView = new ProjectViewState();
        }

        /// <summary>
        /// Setting this to null makes HasCompanyStandard and IsArticleEnabled false and makes the
        /// IBeeFinityContext members return their defaults.
        /// </summary>
        internal CompanyStandard CompanyStandard
        {
            get;
            set;
        }

        internal bool HasCompanyStandard
            => CompanyStandard != null;

        internal bool HasProject
            => Project != null;

        internal ApplicationLevel ApplicationLevel
        {
            get;
            set;
        }

        internal ILanguage ContextLanguage
        {
            get;
            set;
        }

        /// <summary>
        /// The setter is private, so only members of this partial class can change the project that
        /// HasProject tests.
        /// </summary>
        public IProject Project
        {
            get;
            private set;
        }

        public bool AttributesAreConfigurable
        {
            get;
            internal set;
        }

        public string FormTitle
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns the result of StringChecks.IsBlank on the key, so it is true when the key
        /// is not blank. Without a company standard it returns false.
        /// </summary>
        bool IBeeFinityContext.HasApiKey
        {
            get
            {
                // Reading the property once into a local means the null check and the key read use
                // the same object, even if CompanyStandard is reassigned in between.
                var companyStandard = CompanyStandard;
                if (companyStandard == null)
                {
                    return default;
                }

                return StringChecks.IsBlank(companyStandard.ArticleApiKey);
            }

        }

        string IBeeFinityContext.ApiKey
        {
            get
            {
                // Returns null without a company standard; otherwise returns the stored key
                // unchanged, which may be blank.
                var companyStandard = CompanyStandard;
                if (companyStandard == null)
                {
                    return default;
                }

                return companyStandard.ArticleApiKey;
            }
        }

        string IBeeFinityContext.ApiLanguage
        {
            get
            {
                var companyStandard = CompanyStandard;
                if (companyStandard == null)
                {
                    return default;
                }

                return companyStandard.ArticleApiLanguage;
            }
        }

        internal ArticleSetting ArticleSetting
        {
            get
            {
                var companyStandard = CompanyStandard;
                // Returns the first entry of ArticleSettings, or null when there is no company
                // standard or the collection is empty.
                return companyStandard?.ArticleSettings.FirstOrDefault();
            }
        }

        internal bool IsArticleEnabled
        {
            get
            {
                var companyStandard = CompanyStandard;
                // The short-circuit means IsStandardArticleSource is only called with a non-null
                // standard.
                return companyStandard != null && CompanyStandardExtensions.IsStandardArticleSource(companyStandard);
            }

        }

        public LoggedInUser LoggedIn
            => _loggedIn;

        public ProjectViewState ProjectView
            => _projectView;

        public class ProjectViewState
        {
            public Guid LatestFingerprint
            {
                get;
                set;
            }

            public Guid FormFingerprint
            {
                get;
                set;
            }

            public string MainFormTitle
            {
                get;
                internal set;
            }
        }

        public class LoggedInUser
        {
            public string UserName
            {
                get;
                internal set;
            }

            /// <summary>
            /// Guid.Empty is the "no id" marker that HasId compares against, so a new user starts
            /// with HasId false.
            /// </summary>
            public Guid Id
            {
                get;
                set;
            } = Guid.Empty;

            public int UserId
            {
                get;
                set;
            }

            public Fentavex.TypicalManager.Interface.DataLayer.MenuItemType MenuItem
            {
                get;
                set;
            }

            /// <summary>
            /// The property has no setter, so the list instance is fixed and permissions are added
            /// to it in place.
            /// </summary>
            public List<ModulePermission> ModulePermissionList
            {
                get;
            } = new List<ModulePermission>();


            public List<UserPermission> UserPermissionList
            {
                get;
                private set;
            } = new List<UserPermission>();


            internal bool HasId
            {
                get { return Id != Guid.Empty; }
            }
        }
    }
}
