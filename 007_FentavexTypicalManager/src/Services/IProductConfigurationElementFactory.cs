/*
 * Contract that creates a configuration element for a product configuration and holder under a
 * caller-given Guid, and deletes such elements.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal interface IProductConfigurationElementFactory
    {
        IProductConfigurationElement2 CreateElement(IInstanceProductConfiguration2 productConfiguration, IProductConfigurationHolder holder, Guid id);
        void DeleteElement(IProductConfigurationElement2 element);
    }
}
