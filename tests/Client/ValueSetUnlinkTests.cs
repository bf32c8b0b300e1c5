using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using TypicalManager.UnitTesting.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ValueSetUnlinkTests
    {
        private static readonly Guid Size = Guid.NewGuid(), Power = Guid.NewGuid();

        /// <summary>
        /// Unlinking a value set with the option to persist leaves the module the value its row gives; the helper
        /// unlinks a new module without asking and does not keep the values.
        /// </summary>
        [Fact]
        public void UnlinkingAValueSetKeepsItsValuesOnlyWhenAsked()
        {
            ServiceStore.Open();
            var linker = ServiceLocator.Resolve<ILinkerService>();
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Vsu" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            {
                var config = new ValueSetConfig(uow);
                config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(uow) { Attribute = Text(uow, Size, null), ConfigType = ValueSetConfigType.Selectable });
                config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(uow) { Attribute = Text(uow, Power, null), ConfigType = ValueSetConfigType.ValueAttribute });
                var valueSet = new ValueSet(uow) { Config = config };
                var row = new ValueSetAttribute(uow);
                row.Attributes.AddRange(new[] { Text(uow, Size, "M"), Text(uow, Power, "7") });
                valueSet.ValueSetAttributes.Add(row);
                var kept = Module(uow);
                var cleared = Module(uow);
                linker.Link(valueSet, kept);
                linker.Link(valueSet, cleared);
                Assert.Same(valueSet, cleared.ValueSet);

                linker.UnLink(valueSet, kept, new LinkOptionValueSetModuleBase { PersistValuesInValueAttributes = true });
                Assert.True(ValueSetHelper.Instance.UnlinkValueSetFromModule(cleared));

                Assert.Equal((null, "7"), (kept.ValueSet, PowerOf(kept)));
                Assert.Equal((null, null), (cleared.ValueSet, PowerOf(cleared)));
            }
        }

        private static ModuleLogical Module(UnitOfWork uow)
        {
            var module = new ModuleLogical(uow);
            module.Attributes.AddRange(new[] { Text(uow, Size, "M"), Text(uow, Power, "1") });
            return module;
        }

        private static AttributeText Text(UnitOfWork uow, Guid definitionId, string value)
        {
            var attribute = new AttributeText(uow);
            attribute.SetDefinitionId(definitionId);
            attribute.ValueAsObject = value;
            return attribute;
        }

        private static string PowerOf(ModuleLogical module) => (string)module.Attributes.Single(a => a.DefinitionId == Power).ValueAsObject;
    }
}
