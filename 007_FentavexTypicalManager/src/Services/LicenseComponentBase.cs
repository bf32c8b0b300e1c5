using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// The program's licence manager as the client and the API see it, over a licence component.
	/// </summary>
	internal abstract class LicenseComponentBase : ITMLicenseManager
	{
		public abstract string CompanyName { get; }

		public abstract string ProductName { get; }

		public abstract string KeyId { get; }

		public abstract KeyTypes KeyType { get; }

		public abstract IValidationResult Login(string licenseKey);

		public abstract void Logout();

		public abstract DateTime GetKeyTime();

		/// <summary>
		/// Null while the licence is valid.
		/// </summary>
		public abstract ValidationResultDto ValidateLicense();

		public abstract DateTime GetExpirationDateByModulePermission(ModulePermission modulePermission);

		public abstract bool IsExpirationDateEmptyByModulePermission(ModulePermission modulePermission);

		public abstract IValidationResult InitializeModulePermissionRights(ModulePermission modulePermission);

		public abstract string GetLicenseSpringLicenseKey();

		public abstract bool CreateOfflineLicenceActivationFile(string licenseKey, string filePath);

		public abstract bool ReadOfflineLicenseFile(string filePath, out string message);

		public abstract bool AnyActiveLicense();

		public abstract bool CreateOfflineLicenceDeactivationFile(string filePath);

		/// <summary>
		/// Without a valid licence only its key id, as the licence error and the licence information show it.
		/// </summary>
		LicenseInfo ITMLicenseManager.LicenseInfo
			=> ValidateLicense() != null ? new LicenseInfo { KeyId = KeyId } : new LicenseInfo { CompanyName = CompanyName, KeyId = KeyId, ProductName = ProductName, KeyType = KeyType };

		public bool EmptyExpirationDate => IsExpirationDateEmptyByModulePermission(ModulePermission.Basic);

		public bool HasLicenseException => ValidateLicense()?.IsCritical == true;

		public DateTime ExpirationDate => GetExpirationDateByModulePermission(ModulePermission.Basic);

		IValidationResult ITMLicenseManager.ValidateLicense() => ValidateLicense();

		public IValidationResult Login(string licenseKey, ModulePermission modulePermission)
			=> Login(licenseKey) ?? InitializeModulePermissionRights(modulePermission);
	}
}
