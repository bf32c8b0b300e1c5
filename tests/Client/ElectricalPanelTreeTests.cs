/*
 * Tests of the electrical panel tree and of the tree-list control that shows such trees. The first
 * two tests build a real panel tree through TreeViewFactoryV2 over objects in a report-kernel
 * store. The others drive a BaseDBTreeListUC built by NumberTreeUC over NumberTree, an in-memory
 * flat collection with one integer column, inside ClientKernel.Load. Load swaps the licence and
 * dialog bindings until it is disposed. NumberTreeUC must set up the progress dialog controller
 * before the control is made, and each test disposes the control and the replaced bindings through
 * its using blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ElectricalPanelTreeTests
    {
        /// <summary>
        /// The pump's product defines two modules: valve is Selected, while motor is reached only
        /// through an instance module of the pump. The second project product has no instance
        /// product, and the root check expects only the pump to be listed.
        /// </summary>
        [Fact]
        public void APanelTreeListsAProjectProductWithItsSelectedModulesAndItsOwnElectricalEntries()
        {
            // The report kernel is started before its store is made; the unit of work from
            // NewStore holds every object below and is disposed at the end of the block.
            Reports.ReportKernel.Start();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var project = new Project(uow);
                var product = new Product(uow) { Id = "PUMP" };
                var motor = new ModuleElectrical(uow);
                var valve = new ModuleElectrical(uow) { Selected = true };
                product.ModuleElectricals.Add(motor);
                product.ModuleElectricals.Add(valve);
                // The instance product links the project product to the product, which is how the
                // tree can reach the product's module definitions.
                var pump = new ProjectProduct(uow) { Project = project, InstanceProduct = new InstanceProductDE(uow) { Product = product } };
                // Only motor gets an instance module; the check on children expects the tree to
                // show this instance, whose Definition is motor, rather than motor itself.
                pump.InstanceProduct.InstanceModuleElectricals.Add(new InstanceModuleElectricalDE(uow) { ModuleElectrical = motor });
                new ProjectProduct(uow) { Project = project };

                // The location-level provider is passed lazily and would yield null if it were
                // ever asked for.
                ITreeViewService service = new TreeViewFactoryV2(new Lazy<Fentavex.TypicalManager.Services.ILocationLevelProvider>(() => null));
                var tree = service.GetTreeViewCollection(TreeViewTypes.ElectricalPanel, project);

                Assert.Same(pump, tree.VirtualTreeGetChildNodes(tree).Cast<object>().Single());
                // Expected children: the selected valve first, then one instance module wrapping
                // motor, two in all, so motor is not also listed on its own.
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
                // Both controls get the same tree of an empty project, with no fields and no
                // images.
                var tree = service.GetTreeViewCollection(TreeViewTypes.ElectricalPanel, new Project(uow));
                target.Configure(tree, new List<GridField>(), new List<KeyValuePair<string, Image>>());
                source.Configure(tree, new List<GridField>(), new List<KeyValuePair<string, Image>>());

                // AllowDrop is read after Configure and is expected to follow DragDropMode: set
                // for OnlyTarget, cleared for OnlySource.
                Assert.True(target.DbTreeList.AllowDrop);
                Assert.False(source.DbTreeList.AllowDrop);
            }
        }

        /// <summary>A flat tree of rows holding one number each; a negative number is a cell error.</summary>
        class NumberTree : TreeViewCollection
        {
            /// <summary>
            /// Each row is its own node object, a one-element array, so SetCellValue changes the
            /// value in place and a test can read it back through Rows.
            /// </summary>
            public readonly List<int[]> Rows = new List<int[]>();
            public NumberTree() : base(TreeViewTypes.ElectricalPanel, null) { }
            /// <summary>
            /// Every column reads element 0, whatever its field name.
            /// </summary>
            protected override object GetCellValue(string dataFieldName, object target) => ((int[])target)[0];
            /// <summary>
            /// No row has children, so the tree stays one level deep.
            /// </summary>
            protected override IList GetChildObjects(object target) => new ArrayList();
            protected override void SetCellValue(string dataFieldName, object target, object value) => ((int[])target)[0] = (int)value;
            /// <summary>
            /// The roots are the Rows list itself, whatever root object is given.
            /// </summary>
            protected override IList GetRootObjects(IFentavexBase rootObject) => Rows;
            /// <summary>
            /// A row holding -1 gives the error text "negative"; a row holding 0 or 1 gives an
            /// empty text, which marks no error.
            /// </summary>
            protected override void GetCellError(string dataFieldName, object target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info) => info.ErrorText = ((int[])target)[0] < 0 ? "negative" : "";
        }

        static BaseDBTreeListUC NumberTreeUC(NumberTree tree)
        {
            // The progress dialog controller is set up with a login form and TMWaitForm, the same
            // way ClientKernel.Login does it, before the control is created.
            DialogProgressController.Instance.Initialize(ServiceLocator.Get<IFormBuilder>().BuilderLoginForm(new LoginSettings(), string.Empty), typeof(TMWaitForm));
            var uc = new BaseDBTreeListUC();
            // One integer column, Number; the caller owns and disposes the returned control.
            uc.Configure(tree, new List<GridField> { new GridField(typeof(int), "Number", "Number") }, new List<KeyValuePair<string, Image>>());
            return uc;
        }

        /// <summary>
        /// A number typed into a cell is checked like any other value: a wrong one marks the cell.
        /// </summary>
        [Fact]
        public void ANumberTypedIntoACellIsValidated()
        {
            var tree = new NumberTree { Rows = { new[] { 1 } } };
            using (ClientKernel.Load())
            using (var uc = NumberTreeUC(tree))
            {
                var node = uc.DbTreeList.Nodes[0];
                // The node is focused first because GetColumnError reports the error of the
                // focused node's cell.
                uc.DbTreeList.FocusedNode = node;
                // Setting -1 goes through SetCellValue into the row's array, so GetCellError then
                // gives "negative".
                node.SetValue(uc.DbTreeList.Columns[0], -1);
                Assert.Equal("negative", uc.DbTreeList.GetColumnError(uc.DbTreeList.Columns[0]));
            }
        }

        /// <summary>
        /// After the tree is loaded again, a cell change is handled once, and the collection shown before no longer reaches it.
        /// </summary>
        [Fact]
        public void AReloadedTreeHandlesACellChangeOnce()
        {
            var tree = new NumberTree { Rows = { new[] { 1 } } };
            using (ClientKernel.Load())
            using (var uc = NumberTreeUC(tree))
            {
                var changes = 0;
                uc.OnAfterTreeSetCellValue += (s, e) => changes++;
                // Loading the same tree again must not add a second handling of the change, so the
                // count below is expected to be 1 and not 2.
                uc.Reload(tree);
                uc.DbTreeList.Nodes[0].SetValue(uc.DbTreeList.Columns[0], 2);
                Assert.Equal(1, changes);
                // Once a new, empty tree is loaded, a value change raised directly on the old
                // collection (2 to 3) must not reach the control, so the count stays at 1.
                uc.Reload(new NumberTree());
                tree.VirtualTreeSetCellValue(new DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo(2, 3, tree.Rows[0], uc.DbTreeList.Columns[0]));
                Assert.Equal(1, changes);
            }
        }

        /// <summary>
        /// Escape in an empty tree leaves the tree usable.
        /// </summary>
        [Fact]
        public void EscapeInAnEmptyTreeLeavesItUsable()
        {
            using (ClientKernel.Load())
            using (var uc = NumberTreeUC(new NumberTree()))
            {
                // A store is created and set as the data service's connection before the key is
                // pressed.
                ClientKernel.NewStore("escape", "escape");
                // OnKeyDown is protected on Control, so reflection raises Escape on the tree list
                // without the form having focus.
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(uc.DbTreeList, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Escape) });
                // The tree must not be left in its unbound-load state after Escape.
                Assert.False(uc.DbTreeList.IsUnboundLoad);
            }
        }

        /// <summary>
        /// The footer's delete button deletes through the tree's own delete handler, as the menu and the Delete key do.
        /// </summary>
        [Fact]
        public void TheDeleteButtonUsesTheTreesOwnDelete()
        {
            using (ClientKernel.Load())
            using (var form = new System.Windows.Forms.Form())
            using (var uc = NumberTreeUC(new NumberTree { Rows = { new[] { 1 } } }))
            {
                var deletes = 0;
                uc.CustomDeleteNodes += (s, e) => deletes++;
                form.Controls.Add(uc);
                // The form is shown so that the footer's buttons exist as shown controls before
                // the click.
                form.Show();
                // Exactly one button named btnDelete is expected among the control's descendants.
                ClientKernel.Descendants(uc).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "btnDelete").PerformClick();
                Assert.Equal(1, deletes);
            }
        }
    }
}
