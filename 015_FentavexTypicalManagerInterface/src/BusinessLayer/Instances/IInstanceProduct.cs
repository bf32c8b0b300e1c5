/*
 * A product instance that is both an IProduct and typed over one. It has a configuration that
 * raises ConfigurationChanged and can be reset, its project product, and a data reload.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Instances
{
    public interface IInstanceProduct : IInstanceBase<IProduct>, IProduct
    {

        event EventHandler ConfigurationChanged;

        IInstanceProductConfiguration Configuration
        { get; }

        void ResetConfiguration();

        void ReloadData();

        IProjectProduct ProjectProduct
        { get; }

        IProduct Product
        { get; }
    }
}
