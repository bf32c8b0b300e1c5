/*
 * Tests the product configuration token provider and the per-instance configuration calculation
 * against interface fakes. Fake<T> builds a Castle DynamicProxy with no target whose one
 * interceptor answers every member call from a name-to-value dictionary. The first test resolves
 * the provider from the container once the business module is loaded. The second constructs
 * InstanceProductConfiguration directly, runs the calculation, and reads its non-public
 * ActiveCompositions through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ConfigurationTokenTests
    {
        /// <summary>
        /// The token column of the product detail grids (the configuration's values are read through hidden member
        /// names, so the configuration is given by its interfaces): an item selected by a composition carries that
        /// composition's token, named by its values in sequence; the per-product view has one token per value.
        /// </summary>
        [Fact]
        public void AnItemCarriesTheTokensOfTheCompositionsThatSelectIt()
        {
            // The container must be set up before the Resolve below; otherwise the provider cannot
            // be resolved.
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            // valve is placed in no composition, so it checks the case of an item no composition
            // selects.
            Guid motor = Guid.NewGuid(), valve = Guid.NewGuid(), v24 = Guid.NewGuid(), hot = Guid.NewGuid();
            // The values are listed in reverse sequence (2, then 1), so the expected "24 V /
            // Heated" shows that the token follows SequenceNumber rather than list order.
            var composition = Fake<IProductConfigurationComposition>(("ProductItems", new[] { motor }),
                ("ProductConfigurationValues", new[] { Value(hot, "Heated", 2), Value(v24, "24 V", 1) }));
            // Every member the provider touches must be in the dictionary, even one answered with
            // null, because a missing key makes the interceptor throw.
            var configuration = Fake<IProductConfiguration>(("ProductConfigurationCompositions", new[] { composition }), ("GetCorrectProductItem", null));
            var tokens = ServiceLocator.Resolve<IProductConfigurationCompositionProvider>();

            var token = tokens.GetConfigurations(configuration).Single();
            Assert.Equal("24 V / Heated", token.Value);
            // motor is in the composition's ProductItems, so its token is that composition's key.
            Assert.Equal(token.Key, tokens.GetConfiguration(configuration, Fake<IFentavexBase>(("GetGlobalId", motor))));
            // An unselected item gets an empty string, not null.
            Assert.Equal("", tokens.GetConfiguration(configuration, Fake<IFentavexBase>(("GetGlobalId", valve))));
            Assert.Equal(new[] { "24 V", "Heated" }, tokens.GetConfigurationsPerProductDictionary(configuration).Values);
            // The per-product text is the values' GlobalIds joined by ", " in sequence order, so
            // v24 comes before hot.
            Assert.Equal(v24 + ", " + hot, tokens.GetConfigurationsPerProduct(configuration, Fake<IFentavexBase>(("GetGlobalId", motor))));
        }

        /// <summary>
        /// A product instance's configuration with a composition of an attribute that the instance does not have (the
        /// configuration is shown as not valid): the calculation runs and that composition is not active.
        /// </summary>
        [Fact]
        public void ACompositionOfAnAttributeTheInstanceLacksIsCalculatedAsNotActive()
        {
            // The value's DefinitionId is a fresh Guid and the instance below has no attributes,
            // so nothing on the instance can match it.
            var composition = Fake<IProductConfigurationComposition>(("ProductItems", new Guid[0]),
                ("ProductConfigurationValues", new[] { Fake<IProductConfigurationAttributeBase>(("DefinitionId", Guid.NewGuid()), ("ValueAsObject", "24 V")) }));
            var configuration = Fake<IProductConfiguration>(("ProductConfigurationCompositions", new[] { composition }), ("ProductConfigurationElements", new IProductConfigurationElement[0]));
            var instance = Fake<IInstanceProduct>(("Definition", Fake<IProduct>(("ProductConfiguration", configuration))), ("Attributes", new IAttributeBase[0]));
            // The settings fake has no members in its dictionary, so any call on it would throw
            // from the interceptor.
            var calculation = new InstanceProductConfiguration(instance, Fake<IProductConfigurationSettings>());

            ((IInstanceProductConfiguration)calculation).CalculateActiveConfiguration();

            var active = (IReadOnlyDictionary<IProductConfigurationComposition, bool>)typeof(InstanceProductConfiguration)
                .GetProperty("ActiveCompositions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(calculation);
            // The indexer throws if the composition has no entry, so this also checks that the
            // calculation recorded it.
            Assert.False(active[composition]);
        }

        private static IProductConfigurationAttributeBase Value(Guid id, string text, int sequence) =>
            Fake<IProductConfigurationAttributeBase>(("GlobalId", id), ("ValueAsText", text), ("SequenceNumber", sequence), ("Definition", null));

        /// <summary>
        /// ToDictionary throws on a repeated member name, so each member may be given only once.
        /// </summary>
        private static T Fake<T>(params (string Member, object Value)[] members) where T : class =>
            new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new Members(members.ToDictionary(m => m.Member, m => m.Value)));

        private sealed class Members : IInterceptor
        {
            private readonly Dictionary<string, object> fValues;
            public Members(Dictionary<string, object> values) => fValues = values;
            /// <summary>
            /// Proceed is never called, so the stored object is the whole answer and must fit the
            /// member's return type. Stripping "get_" lets a property getter and a method share one
            /// key form.
            /// </summary>
            public void Intercept(IInvocation invocation) => invocation.ReturnValue = fValues[invocation.Method.Name.Replace("get_", "")];
        }
    }
}
