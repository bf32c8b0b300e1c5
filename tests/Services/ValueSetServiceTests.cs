using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ValueSetServiceTests
    {
        /// <summary>
        /// A value set added to the active standard is listed among its value sets; rows may be added to it once its
        /// configuration holds an attribute.
        /// </summary>
        [Fact]
        public void AnAddedValueSetIsListedAndTakesRowsOnceConfigured()
        {
            var data = ServiceStore.Open();
            var standard = new CompanyStandard(data.UnitOfWork) { Name = "CS" };
            var valueSet = new ValueSet(data.UnitOfWork) { Name = "Sizes", Config = new ValueSetConfig(data.UnitOfWork) };
            var service = ServiceLocator.Resolve<IValueSetService>();

            service.Add(standard, valueSet);
            var configuredBefore = service.IsValueSetConfigured(valueSet);
            valueSet.Config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(data.UnitOfWork) { Attribute = new AttributeText(data.UnitOfWork) });

            Assert.Same(valueSet, service.GetValueSets(standard, data.CurrentSession, false).Single());
            Assert.Equal((false, true), (configuredBefore, service.IsValueSetConfigured(valueSet)));
        }
    }
}
