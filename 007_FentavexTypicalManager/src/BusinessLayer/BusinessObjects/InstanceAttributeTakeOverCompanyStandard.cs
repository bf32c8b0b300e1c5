/*
 * Supplies the take-over value for a company-standard attribute on an instance product. Whatever
 * owner is passed in, the value is the name of the company standard that CompanyStandardAccessor
 * holds.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class InstanceAttributeTakeOverCompanyStandard : InstanceAttributeTakeOver<AttributeTakeOverCompanyStandard>,
        IAttributeTakeOverCompanyStandard
    {
        public InstanceAttributeTakeOverCompanyStandard(AttributeTakeOverCompanyStandard definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        /// <summary>
        /// The owner argument is ignored, so every instance gets the same name.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            return CompanyStandardAccessor.CompanyStandard.Name;
        }
    }
}
