/*
 * License handling built on LicenseSpring. An ILicenseGateway supplies the current license and
 * license manager, and an ILicenseManager2 turns the raw key into KeyId; both are resolved from
 * ServiceLocator in the constructor. Login uses null to mean success and a result carrying a
 * message to mean failure, and IsLicenseValid likewise treats a null ValidateLicense result as
 * valid. A successful login starts the license watchdog. Logout releases the license only while
 * validation still passes, and saves it afterwards for a consultant license.
 */
using System;

using LicenseSpring;

using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
	internal partial class TmLicenseManager : LicenseComponentBase, ILicenseValidator, ITmLicense
	{
		#region Constants

		internal const string DashboardFeatureKey = "TM_DASHBOARD";
		internal const string DocumentProductCode = "TM_DOCUMENT";
		internal const string ElectricalFeatureKey = "TM_ELECTRICAL";
		internal const string SoftwareFeatureKey = "TM_SOFTWARE";
		internal const string ReportFeatureKey = "TM_REPORT";
		internal const string ConsultantFeatureKey = "YEL_CONSULTANT";

		#endregion

		#region Access Methods

		private readonly ILicenseGateway _redirector;
		private readonly ILicenseManager2 _device;
		private bool _isConsultantLicense;

		#endregion

		#region Constructors

		public TmLicenseManager()
		{
			_redirector = ServiceLocator.Resolve<ILicenseGateway>();
			_device = ServiceLocator.Resolve<ILicenseManager2>();
		}

		#endregion

		#region Properties

		private bool IsConsultantLicense
		{
			get { return _isConsultantLicense; }
			set { _isConsultantLicense = value; }
		}

		private ILicenseManager LicenseManager
		{
			get { return _redirector.LicenseManager; }
		}

		private ILicense LicenseInfo
		{
			get { return _redirector.License; }
		}

		public override string CompanyName
		{
			get { return LicenseInfo.Owner().Company; }
		}

		public override string ProductName
		{
			get { return LicenseInfo.GetProductDetails().ProductName; }
		}

		public override IValidationResult Login(string licenseKey)
		{
			var result = TryLogin(licenseKey);
			if (!result.IsValid)
			{
				// The key details are appended to the failure text before it is wrapped in a
				// validation result.
				result.Message = result.Message + GetKeyInformation();
				return ValidationResultDto.Create(result.Message);
			}

			// Reached only on success, which is why null is returned here.
			LicenseInfo.SetupLicenseWatchdog(OnLicenseWatchdogCallback, 0);
			return null;
		}

		public override void Logout()
		{
			// LoggedIn re-runs ValidateLicense on each call, so a license that fails validation is
			// not released.
			if (!LoggedIn)
				return;

			LicenseInfo?.Release(false);
			if (IsConsultantLicense)
				_redirector.SaveLicense();
		}

		private bool LoggedIn
		{
			get { return IsLicenseValid; }
		}

		private bool IsLicenseValid
		{
			get { return ValidateLicense() == null; }
		}

		public override DateTime GetKeyTime()
		{
			return DateTime.UtcNow;
		}

		public override string KeyId
		{
			// With no license, an empty key is passed to the resolver.
			get { return _device.ResolveLicenseToken(LicenseInfo?.Key() ?? string.Empty); }
		}

		public override KeyTypes KeyType
		{
			get
			{
				// Precedence is consultant, then floating, then offline-activated, and local
				// otherwise.
				if (IsConsultantLicense)
					return KeyTypes.NamedLocal;

				if (LicenseInfo.IsFloating())
					return KeyTypes.Floating;
				
				if (LicenseInfo.IsOfflineActivated())
					return KeyTypes.Offline;

				return KeyTypes.Local;
			}
		}

		#endregion
		
		#region Methods

		#region login methods

		private sealed class LoginResult
		{
			public LoginResult(bool isValid, string message)
			{
				IsValid = isValid;
				Message = message;
			}

			public bool IsValid { get; set; }

			public string Message { get; set; }
		}
		#endregion
		#endregion
	}
}
