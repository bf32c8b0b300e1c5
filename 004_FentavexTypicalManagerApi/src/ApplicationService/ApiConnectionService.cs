/*
 * Connects the API to a SQL database and to licensing, and exposes the connection's server,
 * database and company-standard lists. Server and database names come from a connector service
 * that is resolved through ServiceLocator on each call. ConnectToDatabase runs in a fixed order:
 * license login, then an analytics event, then the database connection, then selection of the
 * current user. A license failure is thrown as a FunctionalException, but a database failure is
 * returned to the caller after the license has been released. The remaining methods pass help and
 * support requests on to located services.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.Api.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Services;
using Fentavex.TypicalManager.BusinessLayer.Services.Singleton;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Controller;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Helpers;
using Fentavex.TypicalManager.Utils.Interfaces;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api.ApplicationService;

public class ApiConnectionService : ApiBusinessServiceBase
{
    public List<string> GetServers()
    {
        return GetConnectorService().GetSqlServerNames();
    }
    
    public List<string> GetDatabasesFromServer(string serverName)
    {
        IDatConnectorService service = GetConnectorService();
        try
        {
            return service.GetDatabaseNames(serverName);
        }
        catch (Exception e)
        {
            // Any failure becomes a FunctionalException whose text is the localized warning, a
            // blank line, and the original message; only the original message is carried over.
            string exceptionMessage = $"{Messages.Get("Warning_Databases_Not_Found")}{Environment.NewLine}{Environment.NewLine}{e.Message}";
            throw new FunctionalException(exceptionMessage);
        }
    }

    public bool IsConnectionOpen()
    {
        // Reads the connection state from the singleton's DatabaseConnector directly, not through
        // DataService.
        return Singleton<BusinessSingleService>.Instance.DatabaseConnector.IsConnectionOpen();
    }

    public void DisconnectFromSql()
    {
        DataService.DisconnectFromSql();
    }

    public List<ApiCompanyStandard> GetCompanyStandards()
    {
        ICompanyStandardService companyStandardService = ServiceLocator.Resolve<ICompanyStandardService>();
        ApiContextConverter contextConverter = new();
        return contextConverter.GetCompanyStandards(companyStandardService.GetCompanyStandards());
    }
    
    public IValidationResult ConnectToDatabase(AuthenticationMode authentication,
                                               string userName,
                                               string password,
                                               string sqlUserName,
                                               string sqlPassword,
                                               string server,
                                               string database,
                                               ApiFeature apiFeature)
    {
        // The controller holds the credentials, and both the database connection and the user
        // lookup below read them from it.
        DatabaseConnectionLoginController login = DatabaseConnectionLoginController.Create(authentication, userName, password, sqlUserName, sqlPassword, server, database);
        
        ApiContextConverter contextConverter = new();
        // A non-null result means the license login failed; the method throws here, so no database
        // connection is tried.
        IValidationResult loginResult = contextConverter.LicenseManager.Login(string.Empty, GetModulePermissionFromApiFeature(apiFeature));
        if (loginResult != null)
        {
            throw new FunctionalException(loginResult.Message);
        }
        
        // Runs only after a successful license login and before the database attempt, so failed
        // database connections are tracked too.
        SendToAnalytics();
        
        IValidationResult databaseResult = DataService.TrySetDatabaseConnection(login);
        
        // A non-null result is a database failure. The license is logged out so that a retry
        // starts without a held license, and the result is returned instead of thrown.
        if (databaseResult != null)
        {
            contextConverter.LicenseManager.Logout();
            return databaseResult;
        }
        
        IUserService userService = ServiceLocator.Resolve<IUserService>();
        // Windows authentication looks the user up by name only; SQL authentication needs the name
        // and the password to match. If no user is found, the connection still counts as a
        // success.
        User user = login.IsAuthenticationModeWindows ? userService.GetByUserName(login.UserName) : userService.GetByUserNameAndPassword(login.UserName, login.UserPassword);
        if (user != null)
        {
            userService.SetUser(user);
            userService.RestoreUserOriginalState();
        }
        // Null tells the caller that the connection succeeded.
        return null;
    }
    
    private void SendToAnalytics()
    {
        IAnalyticsLicenseContext analyticsLicenseContext = ServiceLocator.Resolve<IAnalyticsLicenseContext>();
        analyticsLicenseContext.Track();
    }

    private static ModulePermission GetModulePermissionFromApiFeature(ApiFeature apiFeature)
    {
        // Only Electrical has a permission; Unknown and any other value map to
        // ModulePermission.Unknown.
        return apiFeature switch
               {
                    ApiFeature.Electrical => ModulePermission.Electrical,
                    _ => ModulePermission.Unknown
               };
    }

    public void ShowAutocadHelp(Control control)
    {
        // The help topic is the numeric value of the AutoCadHelp member, and the given control is
        // passed to the help controller with it.
        ServiceLocator.Get<IHelpController>().ShowHelp((int)ApiUtils.ApiFunctions.AutoCadHelp, control);
    }
    
    public void ShowSupport()
    {
        ServiceLocator.Resolve<ISupportService>().ShowSupport();
    }

    /// <summary>
    /// Resolved again on every call; nothing is cached.
    /// </summary>
    private IDatConnectorService GetConnectorService()
    {
        return ServiceLocator.Resolve<IDatConnectorService>();
    }
}
