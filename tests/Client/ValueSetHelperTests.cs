using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using TypicalManager.UnitTesting.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ValueSetHelperTests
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
            using (var uow = NewStore())
            {
                var valueSet = ValueSet(uow);
                var kept = Module(uow, "M");
                var cleared = Module(uow, "M");
                linker.Link(valueSet, kept);
                linker.Link(valueSet, cleared);
                Assert.Same(valueSet, cleared.ValueSet);

                linker.UnLink(valueSet, kept, new LinkOptionValueSetModuleBase { PersistValuesInValueAttributes = true });
                Assert.True(ValueSetHelper.Instance.UnlinkValueSetFromModule(cleared));

                Assert.Equal((null, "7"), (kept.ValueSet, PowerOf(kept)));
                Assert.Equal((null, null), (cleared.ValueSet, PowerOf(cleared)));
            }
        }

        /// <summary>
        /// A configured attribute that has a relation keeps its own value; the attributes after it still take the values
        /// of the row when a value set is unlinked with its values kept.
        /// </summary>
        [Fact]
        public void AnAttributeWithARelationDoesNotStopTheOthersTakingTheRowsValues()
        {
            ServiceStore.Open();
            var linker = ServiceLocator.Resolve<ILinkerService>();
            using (var uow = NewStore())
            {
                var valueSet = ValueSet(uow);
                var module = Module(uow, "M");
                ((AttributeText)module.Attributes.Single(a => a.DefinitionId == Size)).AttributeRelation = new AttributeRelation(uow);
                linker.Link(valueSet, module);

                linker.UnLink(valueSet, module, new LinkOptionValueSetModuleBase { PersistValuesInValueAttributes = true });

                Assert.Equal("7", PowerOf(module));
            }
        }

        /// <summary>
        /// An attribute has its value from the value set when the row its keys select gives it one and it was set to
        /// use the value set rather than its value list.
        /// </summary>
        [Fact]
        public void AnAttributeTakesTheValueSetValueOnlyWhenSetToUseIt()
        {
            using (var uow = NewStore())
            {
                var valueSet = ValueSet(uow);
                var power = Module(uow, "M", valueSet).Attributes.Single(a => a.DefinitionId == Power);
                var unmatched = Module(uow, "XL", valueSet).Attributes.Single(a => a.DefinitionId == Power);

                power.SetValueSetKey(true);
                unmatched.SetValueSetKey(true);
                Assert.Equal((true, false), (ValueSetHelper.Instance.HasValueFromValueSet(power), ValueSetHelper.Instance.HasValueFromValueSet(unmatched)));
                power.SetValueSetKey(false);
                Assert.False(ValueSetHelper.Instance.HasValueFromValueSet(power));
            }
        }

        /// <summary>
        /// Library attributes dropped on a value set's configuration become its configuration attributes at the drop
        /// position; one it holds already is refused. A configuration attribute takes a manufacturer group by link.
        /// </summary>
        [Fact]
        public void DroppedAttributesBecomeConfigurationAttributesOnce()
        {
            ServiceStore.Open();
            var linker = ServiceLocator.Resolve<ILinkerService>();
            using (var uow = NewStore())
            {
                var config = ValueSet(uow).Config;
                var width = Text(uow, Guid.NewGuid(), null);

                var linked = linker.Link(config, new List<ILinked> { width }, 2);
                var again = linker.Link(config, new List<ILinked> { Text(uow, Size, null) }, 3);
                var group = new ManufacturerGroup(uow);
                linker.Link(group, (ILinked)linked.Single());

                var added = (ValueSetConfigAttribute)linked.Single();
                Assert.Equal((width, 2, 0, 3), (added.Attribute, added.SequenceNumber, again.Count, config.ValueSetConfigAttributes.Count));
                Assert.Same(group, added.ManufacturerGroup);
            }
        }

        /// <summary>
        /// On the project's configuration map a plain attribute's value is chosen by the user; a formula attribute's value
        /// is forced by its expression.
        /// </summary>
        [Fact]
        public void OnTheConfigurationMapAPlainAttributeIsEditableAndAFormulaAttributeIsNot()
        {
            ServiceStore.Open();
            using (var uow = NewStore())
            {
                var formula = Text(uow, Power, null);
                formula.Expression = "[Size] * 2";
                var element = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IProductConfigurationElement>(new Blank());
                bool ReadOnly(AttributeText attribute) => ((IProductConfigurationViewElement)new ProductConfigurationProjectViewElement(element, attribute, ValueSetHelper.Instance)).ReadOnly;
                Assert.Equal((false, true), (ReadOnly(Text(uow, Size, "M")), ReadOnly(formula)));
            }
        }

        /// <summary>
        /// A configuration element whose members are blank: its value attribute's text is empty.
        /// </summary>
        private sealed class Blank : IInterceptor
        {
            public void Intercept(IInvocation invocation) => invocation.ReturnValue = invocation.Method.ReturnType == typeof(string) ? ""
                : invocation.Method.ReturnType.IsInterface ? new ProxyGenerator().CreateInterfaceProxyWithoutTarget(invocation.Method.ReturnType, this)
                : Activator.CreateInstance(invocation.Method.ReturnType);
        }

        private static UnitOfWork NewStore()
            => new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Vsu" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));

        /// <summary>
        /// Size selects the row, which gives Power the value 7.
        /// </summary>
        private static ValueSet ValueSet(UnitOfWork uow)
        {
            var config = new ValueSetConfig(uow);
            config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(uow) { Attribute = Text(uow, Size, null), ConfigType = ValueSetConfigType.Selectable });
            config.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(uow) { Attribute = Text(uow, Power, null), ConfigType = ValueSetConfigType.ValueAttribute });
            var valueSet = new ValueSet(uow) { Config = config };
            var row = new ValueSetAttribute(uow);
            row.Attributes.AddRange(new[] { Text(uow, Size, "M"), Text(uow, Power, "7") });
            valueSet.ValueSetAttributes.Add(row);
            return valueSet;
        }

        private static ModuleLogical Module(UnitOfWork uow, string size, ValueSet valueSet = null)
        {
            var module = new ModuleLogical(uow) { ValueSet = valueSet };
            module.Attributes.AddRange(new[] { Text(uow, Size, size), Text(uow, Power, "1") });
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
