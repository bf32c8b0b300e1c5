using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Forms;

public interface ILoginForm : IBaseTMForm
{
    /// <summary>
    /// This event is used to let the domain controller instantiate a database connection, use the given one and open it for login.
    /// </summary>
    event DatabaseConnectionEventHandler OnSetDatabaseConnection;

    /// <summary>
    /// Raised when the user chooses the offline licence path.
    /// </summary>
    event EventHandler OnOfflineLicenseClick;

    event GetSqlServerNamesEventDeclaration OnGetSqlServerNames;
    event GetSqlDatabaseNamesEventDeclaration OnGetSqlDatabaseNames;
    event YValidateDataEventHandler OnValidateUser;
    event YValidateDataEventHandler OnValidateSqlUser;
    event YValidateDataEventHandler OnValidateSqlPassword;
    event YValidateDataEventHandler OnValidateServerName;
    event YValidateDataEventHandler OnValidateDatabaseName;
    event LoginFormClosed OnLoginFormClosed;

    /// <summary>
    /// The values of the form's fields.
    /// </summary>
    LoginInfo GetLoginInfo();

    bool Visible { get; set; }

    /// <summary>
    /// overrideKey controls whether an already present key is replaced.
    /// </summary>
    void SetLicenseKey(string licenseKey, bool overrideKey);

    void ShowOptions();
    /// <summary>
    /// Shows a licence error text on the form.
    /// </summary>
    void SetLicenseError(string errorText);
}
