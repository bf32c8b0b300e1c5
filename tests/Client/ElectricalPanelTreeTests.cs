using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ElectricalPanelTreeTests
    {
        [Fact]
        public void APanelTreeListsAProjectProductWithItsSelectedModulesAndItsOwnElectricalEntries()
        {
            Reports.ReportKernel.Start();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var project = new Project(uow);
                var product = new Product(uow) { Id = "PUMP" };
                var motor = new ModuleElectrical(uow);
                var valve = new ModuleElectrical(uow) { Selected = true };
                product.ModuleElectricals.Add(motor);
                product.ModuleElectricals.Add(valve);
                var pump = new ProjectProduct(uow) { Project = project, InstanceProduct = new InstanceProductDE(uow) { Product = product } };
                pump.InstanceProduct.InstanceModuleElectricals.Add(new InstanceModuleElectricalDE(uow) { ModuleElectrical = motor });
                new ProjectProduct(uow) { Project = project };

                ITreeViewService service = new TreeViewFactoryV2(new Lazy<Fentavex.TypicalManager.Services.ILocationLevelProvider>(() => null));
                var tree = service.GetTreeViewCollection(TreeViewTypes.ElectricalPanel, project);

                Assert.Same(pump, tree.VirtualTreeGetChildNodes(tree).Cast<object>().Single());
                var children = tree.VirtualTreeGetChildNodes(pump).Cast<object>().ToList();
                Assert.Same(valve, children[0]);
                Assert.Same(motor, ((InstanceModuleElectrical)children.Single(c => c is InstanceModuleElectrical)).Definition);
                Assert.Equal(2, children.Count);
            }
        }

        /// <summary>
        /// A tree that is only a drop target takes drops; one that is only a drag source takes none.
        /// </summary>
        [Fact]
        public void ATargetOnlyTreeTakesDropsAndASourceOnlyTreeDoesNot()
        {
            Reports.ReportKernel.Start();
            using (var uow = Reports.ReportKernel.NewStore())
            using (var target = new BaseDBTreeListUC { DragDropMode = GuiSupport.DragDropMode.OnlyTarget })
            using (var source = new BaseDBTreeListUC { DragDropMode = GuiSupport.DragDropMode.OnlySource })
            {
                ITreeViewService service = new TreeViewFactoryV2(new Lazy<Fentavex.TypicalManager.Services.ILocationLevelProvider>(() => null));
                var tree = service.GetTreeViewCollection(TreeViewTypes.ElectricalPanel, new Project(uow));
                target.Configure(tree, new List<GridField>(), new List<KeyValuePair<string, Image>>());
                source.Configure(tree, new List<GridField>(), new List<KeyValuePair<string, Image>>());

                Assert.True(target.DbTreeList.AllowDrop);
                Assert.False(source.DbTreeList.AllowDrop);
            }
        }
    }
}
