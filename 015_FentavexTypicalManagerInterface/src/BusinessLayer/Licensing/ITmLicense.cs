using System;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Licensing
{
    /// <summary>
    /// Single license: login, key time and per-module expiry and rights.
    /// </summary>
    public interface ITmLicense
    {
        IValidationResult Login(string licenseKey);
        void Logout();

        DateTime GetKeyTime();
        DateTime GetExpirationDateByModulePermission(ModulePermission modulePermission);
        bool IsExpirationDateEmptyByModulePermission(ModulePermission modulePermission);

        /// <summary>
        /// Without an argument all module rights are initialised, else just the given one.
        /// </summary>
        IValidationResult InitializeModulePermissionRights();
        IValidationResult InitializeModulePermissionRights(ModulePermission modulePermission);

        /// <summary>
        /// An identifier for the company this license is valid for
        /// </summary>
        string CompanyName { get;  }

        string ProductName { get; }

        /// <summary>
        /// The key to identify the license
        /// </summary>
        string KeyId { get;  }

        /// <summary>
        /// The key type (unlimited time, limited time, full version, demo version,...)
        /// </summary>
        KeyTypes KeyType { get; }

        /// <summary>
        /// Refers to the basic license, not a module permission.
        /// </summary>
        bool EmptyExpirationDateBasic { get; }
    }
}
