/*
 * Checks CogineerTypicalImageHelper's import state and tooltip for typicals. The helper gets the
 * electrical service lazily; here it is a Castle proxy with no target whose only answer is the
 * typicals of a plugin name. The helper therefore works from the stored typicals' file dates
 * alone. Four typicals share one group and file: three under one plugin, at 0, 2 and 3 seconds
 * before the newest, and one under another plugin a day older.
 */
using System;
using System.Linq;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class CogineerTypicalImageHelperTests
    {
        /// <summary>
        /// A Cogineer typical counts as imported on the last import of its group when it is at most two seconds older than
        /// the group's newest typical; typicals of other drawing tools always count as imported.
        /// </summary>
        [Fact]
        public void ATypicalMoreThanTwoSecondsOlderThanItsGroupsLastImportIsNotImported()
        {
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Cog" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            {
                var cogineer = new PluginModuleSetting(uow) { Name = "Eplan Cogineer/eBuild" };
                var last = new DateTime(2026, 1, 1, 10, 0, 5);
                TypicalElectrical Typical(PluginModuleSetting plugin, DateTime date)
                {
                    var typical = new TypicalElectrical(uow) { PluginModuleSetting = plugin, Group = "Pumps", FileName = "pumps.xml" };
                    typical.SetFileDate(date);
                    return typical;
                }
                // With the newest at the last import, 2 seconds older is within the limit and 3
                // seconds older is past it.
                var newest = Typical(cogineer, last);
                var close = Typical(cogineer, last.AddSeconds(-2));
                var old = Typical(cogineer, last.AddSeconds(-3));
                var other = Typical(new PluginModuleSetting(uow) { Name = "AutoCAD" }, last.AddDays(-1));
                // Every call on the proxy goes to the interceptor.
                var service = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IElectricalService>(new Typicals(newest, close, old, other));
                ICogineerTypicalImageHelper helper = new CogineerTypicalImageHelper(new Lazy<IElectricalService>(() => service));

                Assert.True(helper.IsTypicalImportedOnLastImport(close));
                Assert.False(helper.IsTypicalImportedOnLastImport(old));
                Assert.True(helper.IsTypicalImportedOnLastImport(other));
                // An imported typical gets an empty tooltip; one left out gets the key, a space
                // and its file name.
                Assert.Equal("", helper.GetCogineerTypicalImageToolTipText(newest));
                Assert.Equal("[ToolTip_TypicalNotPresentInLastImport] pumps.xml", helper.GetCogineerTypicalImageToolTipText(old));
            }
        }

        /// <summary>
        /// The electrical service's typicals of a drawing tool.
        /// </summary>
        private sealed class Typicals : IInterceptor
        {
            /// <summary>
            /// The typicals handed to the constructor.
            /// </summary>
            private readonly ITypicalElectrical[] fTypicals;

            public Typicals(params ITypicalElectrical[] typicals) => fTypicals = typicals;

            /// <summary>
            /// Only GetTypicalsByPluginName is answered, with the typicals whose plugin name equals
            /// its first argument. A call to any other member throws NotSupportedException naming
            /// it, so the test fails if the helper needs more of the service.
            /// </summary>
            public void Intercept(IInvocation invocation) => invocation.ReturnValue =
                invocation.Method.Name == nameof(IElectricalService.GetTypicalsByPluginName)
                    ? fTypicals.Where(t => t.PluginModuleSetting.Name == (string)invocation.Arguments[0])
                    : throw new NotSupportedException(invocation.Method.Name);
        }
    }
}
