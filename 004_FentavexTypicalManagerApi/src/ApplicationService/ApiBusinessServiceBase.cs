/*
 * Gives API services lazy access to the business layer's data service: the first read of
 * DataService fetches it from the BusinessSingleService singleton, and the same instance keeps
 * that value for later reads.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api.ApplicationService;

public interface IApiBusinessService
{
    #region Properties
    
    IDataService DataService { get; }
    
    #endregion
}

public abstract class ApiBusinessServiceBase : IApiBusinessService
{
    #region Fields
    
    private IDataService fDataService;

    #endregion
    
    #region Properties
    
    public IDataService DataService => fDataService ??= Singleton<BusinessLayer.Services.Singleton.BusinessSingleService>.Instance.Data;
    
    #endregion
}
