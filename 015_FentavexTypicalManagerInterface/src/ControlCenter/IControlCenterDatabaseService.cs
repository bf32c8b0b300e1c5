/*
 * Creates a database for a login together with a list of user names, and tries to update an
 * existing database, returning the outcome as an IValidationResult.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.ControlCenter
{
    public interface IControlCenterDatabaseService  
    {
        void CreateDatabase(IDatabaseConnectionLogin loginInfo, List<string> userNames);
        IValidationResult TryUpdateDatabase(IDatabaseConnectionLogin loginInfo);
    }
}
