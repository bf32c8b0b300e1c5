/*
 * Checks the status the typical variable service gives each variable against the master
 * attributes. A text variable matches an attribute whose CAD field name equals its name after
 * trimming, which gives Attribute Match, and otherwise gets No Match. I/O address, page and
 * article variables get their own captions by type, even though the name PWR would match.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The variable status column: text variables match attributes by CAD field name, the others are the program's own.
    /// </summary>
    public class TypicalVariableStatusTests
    {
        [Fact]
        public void TextVariablesMatchByCadFieldNameOthersBySort()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var power = new AttributeText(uow);
            // The name and CAD field name are written through XPO class info straight into the
            // fName and fCadFieldName members.
            power.ClassInfo.GetMember("fName").SetValue(power, "Power");
            power.ClassInfo.GetMember("fCadFieldName").SetValue(power, "PWR");
            var attributes = new List<IAttributeBase> { power };
            TypicalVariable Variable(string name, VariableTypes type) => new TypicalVariable(uow) { Name = name, Type = type };
            var service = ServiceLocator.Resolve<ITypicalVariableService>();

            Assert.Equal(global::App.ResourceKeys.Caption_Attribute_Match, service.GetStatus(Variable(" PWR ", VariableTypes.Text), attributes));
            Assert.Equal(global::App.ResourceKeys.Caption_No_Match, service.GetStatus(Variable("RPM", VariableTypes.Text), attributes));
            Assert.Equal(global::App.ResourceKeys.Caption_IO_Match, service.GetStatus(Variable("PWR", VariableTypes.UNIO_Address), attributes));
            Assert.Equal(global::App.ResourceKeys.Caption_System_Match, service.GetStatus(Variable("PWR", VariableTypes.Page), attributes));
            Assert.Equal(global::App.ResourceKeys.Caption_Article_Match, service.GetStatus(Variable("PWR", VariableTypes.Article), attributes));
            // The matching attribute's name, Power, is reported rather than its CAD field name
            // PWR.
            Assert.Equal("Power", service.GetMatchingMasterAttributeName(Variable("PWR", VariableTypes.Text), attributes));
        }
    }
}
