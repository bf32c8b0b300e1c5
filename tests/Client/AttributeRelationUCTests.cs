/*
 * Checks the create button of AttributeRelationUC. The control raises its approval event before
 * creating, and raises the create event with the selected relatables only when a handler sets
 * Accepted. The grid gets a single text attribute from a fresh database, so the selection covers
 * just that one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class AttributeRelationUCTests
    {
        /// <summary>
        /// The create button asks for approval of the attributes under the focused cell and creates only when approved.
        /// </summary>
        [Fact]
        public void ARelationIsCreatedFromTheSelectedCellsOnlyWhenTheApprovalAccepts()
        {
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Aru" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            using (var uc = new AttributeRelationUC())
            {
                var attribute = new AttributeText(uow);
                uc.PivotGrid.SetDataSource(new List<IAttributeRelatable> { attribute });
                var accept = false;
                var created = new List<IList<IAttributeRelatable>>();
                // Approval follows the local flag, so the same button can be clicked first
                // refused, then accepted.
                uc.OnAcceptCreateAttributeRelation += (s, e) => e.Accepted = accept;
                uc.OnCreateAttributeRelation += (s, e) => created.Add(e.Collection);
                // The button is found by its caption anywhere in the control tree; First throws if
                // it is absent.
                var create = Controls(uc).OfType<Button>().First(b => b.Text == "[ToolTip_CreateAttributeRelationTitle]");

                // Refused: no create event is raised.
                create.PerformClick();
                Assert.Empty(created);
                accept = true;
                create.PerformClick();
                // Accepted: exactly one create event, carrying just the attribute.
                Assert.Equal(new IAttributeRelatable[] { attribute }, created.Single());
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each control before its own children; the parent
        /// itself is not included.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
