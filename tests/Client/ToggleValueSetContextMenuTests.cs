using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ToggleValueSetContextMenuTests
    {
        /// <summary>
        /// The activate and deactivate entries show for modules with a value set; activate is enabled for a module whose
        /// value set is off, deactivate for one whose value set is on.
        /// </summary>
        [Fact]
        public void TheEntriesShowForModulesWithAValueSetAndEnableTheOtherState()
        {
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Tvs" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            {
                var valueSet = new ValueSet(uow);
                var on = new ModuleLogical(uow) { ValueSet = valueSet, HasActiveValueSet = true };
                var off = new ModuleLogical(uow) { ValueSet = valueSet };
                var menu = new Entries();
                IToggleValueSetContextMenuExtender extender = new ToggleValueSetContextMenuExtender(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IContextMenuHelper>(menu));
                extender.ExtendUC(null);

                Assert.False(menu.Visible[0](new object[] { new ModuleLogical(uow) }));
                Assert.True(menu.Visible[0](new object[] { on }));
                Assert.Equal((false, true), (menu.CanExecute[0](null), menu.CanExecute[1](null)));
                Assert.True(menu.Visible[1](new object[] { off }));
                Assert.Equal((true, false), (menu.CanExecute[0](null), menu.CanExecute[1](null)));
            }
        }

        /// <summary>
        /// Activate with a module without a value set selected first and one whose value set is off after it: the question
        /// names the module whose value set is turned on, and once it is answered the value set is on.
        /// </summary>
        [Fact]
        public void ActivateTurnsOnALaterModulesValueSetWhenTheFirstHasNone()
        {
            using (ClientKernel.Load())
            {
                ClientKernel.NewStore("anna", "secret");
                var data = ServiceLocator.Resolve<IDataService>();
                var off = new ModuleLogical(data.UnitOfWork) { ValueSet = new ValueSet(data.UnitOfWork) };
                var menu = new Entries();
                IToggleValueSetContextMenuExtender extender = new ToggleValueSetContextMenuExtender(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IContextMenuHelper>(menu));
                extender.ExtendUC(null);
                Assert.True(menu.Visible[0](new object[] { new ModuleLogical(data.UnitOfWork), off }));
                using (LibraryDataScreenTests.Answering(DialogResult.OK))
                    menu.Execute[0](null);
                Assert.True(off.HasActiveValueSet);
            }
        }

        /// <summary>
        /// Replace-by needs exactly one selected row: with two rows selected in an import by tag id it is disabled.
        /// </summary>
        [Fact]
        public void ReplaceByIsDisabledForTwoSelectedImportRows()
        {
            var menu = new Entries();
            var extender = new ObsoleteItemContextMenuExtender(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IContextMenuHelper>(menu));
            extender.ExtendUC(null, ImportProjectStructureType.ByTagId);

            Assert.False(menu.CanExecute[4](new object[] { new ImportRowProjectStructure(1), new ImportRowProjectStructure(2) }));
        }

        /// <summary>
        /// The menu entries the extender adds: their actions, enable and visibility checks.
        /// </summary>
        private sealed class Entries : IInterceptor
        {
            public readonly List<Action<IEnumerable<object>>> Execute = new List<Action<IEnumerable<object>>>();
            public readonly List<Predicate<IEnumerable<object>>> CanExecute = new List<Predicate<IEnumerable<object>>>();
            public readonly List<Predicate<IEnumerable<object>>> Visible = new List<Predicate<IEnumerable<object>>>();

            public void Intercept(IInvocation invocation)
            {
                Execute.Add((Action<IEnumerable<object>>)invocation.Arguments[2]);
                CanExecute.Add((Predicate<IEnumerable<object>>)invocation.Arguments[3]);
                Visible.Add((Predicate<IEnumerable<object>>)invocation.Arguments[4]);
            }
        }
    }
}
