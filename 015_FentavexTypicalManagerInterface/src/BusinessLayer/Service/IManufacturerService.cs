/*
 * Creates manufacturers, sets one up against a company standard, and lists them. Unlike
 * IManufacturerGroupService.Create, Create here receives an existing IManufacturer and returns
 * nothing.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IManufacturerService
    {
        void Create(IManufacturer manufacturer);
        void Setup(IManufacturer manufacturer, ICompanyStandard companyStandard);
        IEnumerable<IManufacturer> GetManufacturers();
    }
}
