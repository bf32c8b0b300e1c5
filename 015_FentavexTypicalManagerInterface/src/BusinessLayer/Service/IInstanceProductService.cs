/*
 * Reads instance products: all of those in the active project, or a single one looked up by its
 * Guid.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IInstanceProductService  
    {
        IEnumerable<IInstanceProduct> GetInstanceProductsOfActiveProject();
        IInstanceProduct GetXpoProduct(Guid productId);
    }
}
