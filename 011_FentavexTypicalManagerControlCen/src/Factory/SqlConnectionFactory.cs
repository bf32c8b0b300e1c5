/*
 * Returns the login details of the connection held by DatabaseDataFactory's shared SQL repository;
 * it opens nothing itself, so the result depends on an earlier connect call.
 */
using System.Collections.Concurrent;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    public static class SqlConnectionFactory
    {
        public static DatabaseConnectionLogin GetCurrentConnectionDetails()
        {
            return DatabaseDataFactory.SqlRepository.GetCurrentConnectionDetails();
        }
    }
}
