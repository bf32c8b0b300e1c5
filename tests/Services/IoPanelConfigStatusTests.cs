/*
 * Drives the I/O panel status service with rows faked by a Castle DynamicProxy: a product row for
 * a product that has no configuration, holding a child row for its I/O module instance. It checks
 * the row's status, then links the rows to a panel and unlinks them again, reading the result off
 * the module instance.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The I/O panel screen's rows through the status service as the kernel binds it.
    /// </summary>
    public class IoPanelConfigStatusTests
    {
        [Fact]
        public void ARowsProductWithoutConfigurationHasNoStatusAndItsIoModuleIsLinkedToAPanelAndTakenOff()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var pump = new Product(uow) { Id = "PUMP" };
            var io = new ModuleIo(uow);
            pump.ModuleIos.Add(io);
            pump.ProductStructureBase = new LibraryProduct(uow) { ProductDefinition = pump };
            var instance = new InstanceProductDE(uow) { Product = pump };
            var node = new ProjectProduct(uow) { Project = new Project(uow) { Name = "Panel test", ProjectId = "IO-3" }, InstanceProduct = instance };
            var module = new InstanceModuleIoDE(uow) { ModuleIo = io, InstanceProduct = instance };
            var panel = new Panel(uow);
            // Committed before the rows quote the node's Oid and the module's GlobalId.
            uow.CommitChanges();
            var ioRow = Row(new Dictionary<string, object> { ["IoPanelProductDtoId"] = Guid.NewGuid(), ["InstanceModuleGlobalId"] = (Guid?)module.GlobalId });
            var productRow = Row(new Dictionary<string, object> { ["IoPanelProductDtoId"] = Guid.NewGuid(), ["ProductStructureBaseOid"] = (int?)node.Oid, ["IChildren"] = new List<IIoPanelProductWrapper> { ioRow } });
            var service = ServiceLocator.Resolve<IIoPanelConfigStatusService>();

            var status = service.CalculateProductConfigurationStatuses(new List<IIoPanelProductWrapper> { productRow })[productRow.IoPanelProductDtoId];
            // No configuration gives a null HasValidConfig rather than false, while the children
            // still count as valid.
            Assert.Null(status.HasValidConfig);
            Assert.True(status.AllChildrenHaveValidConfig);

            Assert.True(service.AcceptLinkToPanel(new List<IIoPanelProductWrapper> { productRow, ioRow }, panel));
            // Linking the product row puts its child's module instance on the panel, and one entry
            // comes back.
            Assert.Single(service.LinkToPanel(new List<IIoPanelProductWrapper> { productRow }, panel, true));
            Assert.Same(panel, module.Panel);
            service.UnLinkFromPanel(productRow, true);
            Assert.Null(module.Panel);
        }

        /// <summary>
        /// Each call on the proxy goes to the interceptor, so the row answers only from the
        /// dictionary.
        /// </summary>
        private static IIoPanelProductWrapper Row(Dictionary<string, object> values)
            => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IIoPanelProductWrapper>(new Values(values));

        private sealed class Values : IInterceptor
        {
            private readonly Dictionary<string, object> fValues;

            public Values(Dictionary<string, object> values) => fValues = values;

            /// <summary>
            /// The lookup key is the method name with its four-character get_ prefix cut off. A
            /// name not in the dictionary yields the type's default: zero-like for value types,
            /// null otherwise.
            /// </summary>
            public void Intercept(IInvocation invocation)
                => invocation.ReturnValue = fValues.TryGetValue(invocation.Method.Name.Substring(4), out var value) ? value
                    : invocation.Method.ReturnType.IsValueType ? Activator.CreateInstance(invocation.Method.ReturnType) : null;
        }
    }
}
