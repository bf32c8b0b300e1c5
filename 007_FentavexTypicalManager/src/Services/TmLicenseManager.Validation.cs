/*
 * Activates and checks the LicenseSpring licence and grants module permissions from it. TryLogin
 * activates a key and records any refusal in fLicenseError, which the watchdog callback also
 * updates; ValidateLicense turns that error, or a licence not valid at the key time, into a
 * result. Expiry dates and grants of modules go through the feature key mapped to each module, and
 * modules without one follow the licence itself.
 */
using System;
using System.Collections.Generic;
using LicenseSpring;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
	internal partial class TmLicenseManager
	{
		/// <summary>
		/// Two modules share SoftwareFeatureKey; Basic has no entry, so it falls back to the
		/// licence's validity period.
		/// </summary>
		private static readonly Dictionary<ModulePermission, string> fFeatureKeys = new Dictionary<ModulePermission, string>
		{
			{ ModulePermission.Electrical, ElectricalFeatureKey },
			{ ModulePermission.Documentation, DocumentProductCode },
			{ ModulePermission.Logical_plc_dcs, SoftwareFeatureKey },
			{ ModulePermission.SCADA, SoftwareFeatureKey },
			{ ModulePermission.Report, ReportFeatureKey },
			{ ModulePermission.DashBoard, DashboardFeatureKey }
		};

		/// <summary>
		/// Null while no activation or watchdog error is known.
		/// </summary>
		private string fLicenseError;

		/// <summary>
		/// Activates the key at the licence server; a refusal gives its reason.
		/// </summary>
		private LoginResult TryLogin(string licenseKey)
		{
			try
			{
				// The key is turned into a licence id through _redirector before activation, and
				// the device takes the activated licence.
				var license = LicenseManager.ActivateLicense(_redirector.GetLicenseId(licenseKey));
				_device.ApplyLicense(license);
				_redirector.RefreshLicenseState();
				IsConsultantLicense = _device.HasFeature(license, ConsultantFeatureKey);
				// A successful activation clears an earlier error.
				fLicenseError = null;
				return new LoginResult(true, null);
			}
			catch (LicenseSpringException exception)
			{
				// The message is kept for ValidateLicense; only LicenseSpringException is caught,
				// other exceptions pass to the caller.
				fLicenseError = exception.Message;
				return new LoginResult(false, exception.Message);
			}
		}

		/// <summary>
		/// The key on its own line, or empty when there is no key.
		/// </summary>
		private string GetKeyInformation()
			=> string.IsNullOrEmpty(LicenseKeyText) ? string.Empty : Environment.NewLine + LicenseKeyText;

		private string LicenseKeyText => _redirector.GetLicenseKey();

		private void OnLicenseWatchdogCallback(LicenseSpringException exception)
		{
			// A null exception clears the recorded error.
			fLicenseError = exception?.Message;
		}

		public override ValidationResultDto ValidateLicense()
		{
			// Valid only with no recorded error and a licence valid at the key time; otherwise the
			// recorded error or a fixed message is returned.
			if (fLicenseError == null && _device.IsLicenseValidAt(LicenseInfo, GetKeyTime()))
				return null;
			return new ValidationResultDto(fLicenseError ?? "No valid licence.");
		}

		public void RefreshLicense()
		{
			_redirector.RefreshLicenseState();
		}

		public string GetLicenseStatus() => ValidateLicense()?.Message;

		public override DateTime GetExpirationDateByModulePermission(ModulePermission modulePermission)
		{
			// MinValue stands for no expiry date throughout these methods.
			if (LicenseInfo == null)
				return DateTime.MinValue;
			// A mapped module gets its feature's expiry, or MinValue when the feature or its date
			// is missing; an unmapped one, such as Basic, gets the validity period.
			return fFeatureKeys.TryGetValue(modulePermission, out var featureKey)
				? _redirector.GetLicenseFeature(LicenseInfo, featureKey)?.ExpiryDate ?? DateTime.MinValue
				: LicenseInfo.ValidityPeriod();
		}

		public override bool IsExpirationDateEmptyByModulePermission(ModulePermission modulePermission)
			=> GetExpirationDateByModulePermission(modulePermission) == DateTime.MinValue;

		public bool EmptyExpirationDateBasic => IsExpirationDateEmptyByModulePermission(ModulePermission.Basic);

		/// <summary>
		/// The basic module and each module with a feature key, as far as the licence holds them.
		/// </summary>
		public IValidationResult InitializeModulePermissionRights()
		{
			// Only the Basic result is returned; the results of the mapped modules are dropped,
			// though their grants still take effect.
			var result = InitializeModulePermissionRights(ModulePermission.Basic);
			foreach (var modulePermission in fFeatureKeys.Keys)
				InitializeModulePermissionRights(modulePermission);
			return result;
		}

		/// <summary>
		/// The module needs a valid licence and, beyond the basic module, its feature unexpired; the current user is
		/// granted the basic module and each module with a feature key that the licence holds.
		/// </summary>
		public override IValidationResult InitializeModulePermissionRights(ModulePermission modulePermission)
		{
			var result = ValidateLicense();
			// An invalid licence returns its error with no grant; a mapped module whose feature
			// the licence lacks falls through to the message below.
			if (result != null || !fFeatureKeys.TryGetValue(modulePermission, out var featureKey) || _device.HasFeature(LicenseInfo, featureKey))
			{
				// Grants come only with a valid licence and only for Basic or a mapped module; any
				// other unmapped module returns null without a grant.
				if (result == null && (modulePermission == ModulePermission.Basic || fFeatureKeys.ContainsKey(modulePermission)))
					ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(modulePermission);
				return result;
			}
			// For example, Report without its feature gives its feature key followed by ": no
			// valid licence."
			return new ValidationResultDto($"{featureKey}: no valid licence.");
		}

		public override string GetLicenseSpringLicenseKey() => LicenseKeyText;
	}
}
