/*
 * Drives the Attributes screen inside a loaded ClientKernel. Open shows the screen, stores one
 * text attribute per given name plus a single group "General", commits and reloads the grid. Each
 * test then runs one screen action (new, rename, delete, type change, count form, copy). Any
 * dialog or form is answered by a Screens.WhenShown handler or ClientKernel.Answer, set up before
 * the action. The test then checks the messages ClientKernel recorded after the first, the
 * attribute names left, or the exception the action stops at. Tests that change the thread culture
 * or ClientKernel.Answer put it back in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components.ExpressionEditor;
using Fentavex.TypicalManager.Client.Forms.AttributeDefinition;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.AttributeDefinition;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;
using IBaseGridUC = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// Library › Attributes › Attributes. The setters of an attribute's name, CAD field name and group write through
    /// member names that hidden strings hold ([80046], [80078], [80130]), so the tests' attributes get their name in
    /// the stored field, and naming one on the screen ends at that member.
    /// </summary>
    public class AttributeDefinitionScreenTests
    {
        /// <summary>
        /// Resolved on every read rather than cached, so each call happens inside the kernel the
        /// current test has loaded.
        /// </summary>
        private static IDataService Data => ServiceLocator.Resolve<IDataService>();

        /// <summary>
        /// With no names, as the count-form test calls it, only the group is stored. The grid is
        /// reloaded from AttributeBase.GetAll after the commit, so it shows the objects just
        /// stored.
        /// </summary>
        private static BaseGridUC Open(out Form main, params string[] names)
        {
            main = Screens.Open("Attributes");
            foreach (var name in names)
            {
                var attribute = new AttributeText(Data.UnitOfWork) { CompanyStandard = CompanyStandard.Standard };
                // The name is set by member lookup rather than through the Name setter, so Named
                // and Names can find these attributes afterwards.
                attribute.ClassInfo.GetMember("fName").SetValue(attribute, name);
            }
            // Exactly one group is stored; PickGroup depends on this because it uses Single.
            new AttributeGroup(Data.UnitOfWork) { Name = "General", CompanyStandard = CompanyStandard.Standard };
            Data.CommitAll();
            var uc = Screens.Find<BaseGridUC>(main);
            uc.GridController.Reload(AttributeBase.GetAll());
            return uc;
        }

        /// <summary>
        /// Single throws when no attribute, or more than one, has the name, so a duplicate left by
        /// a test fails here.
        /// </summary>
        private static AttributeBase Named(string name) => AttributeBase.GetAll().Cast<AttributeBase>().Single(a => a.Name == name);

        /// <summary>
        /// Sorted, so assertions compare names in alphabetical order whatever order they are stored
        /// in.
        /// </summary>
        private static IEnumerable<string> Names => AttributeBase.GetAll().Cast<AttributeBase>().Select(a => a.Name).OrderBy(n => n);

        /// <summary>
        /// Searches every descendant control by caption; First throws InvalidOperationException
        /// when no button shows that text.
        /// </summary>
        private static void Click(Control form, string text) => ClientKernel.Descendants(form).OfType<SimpleButton>().First(b => b.Text == text).PerformClick();

        /// <summary>
        /// Only sets up the handler; the caller must then run the action that shows the form. The
        /// form must hold exactly one information control.
        /// </summary>
        private static void OnForm(System.Action<AttributeDefinitionForm, AttributeDefinitionInformationUC> act)
            => Screens.WhenShown<AttributeDefinitionForm>(f => act(f, ClientKernel.Descendants(f).OfType<AttributeDefinitionInformationUC>().Single()));

        /// <summary>
        /// The look-up must be the information control's only LookUpEdit.
        /// </summary>
        private static void PickGroup(Control info) => info.Controls.OfType<LookUpEdit>().Single().EditValue = AttributeGroup.GetAll().Single();

        [Fact]
        public void TheNewAttributeFormAsksForAGroupTakesAnExpressionAndStopsAtTheGroupsHiddenMemberName()
        {
            using (ClientKernel.Load())
            {
                var uc = Open(out var main, "Length");
                string expression = null;
                OnForm((f, info) =>
                {
                    // The first OK click comes before any group is picked; it gives the
                    // "[Input_ValueIsInvalid]" message and leaves the form open.
                    info.Controls.OfType<TextEdit>().First().Text = "Area";
                    Click(f, "[ButtonOk]");
                    PickGroup(info);
                    // Set up before the expression button is clicked, so the editor is answered as
                    // soon as it appears.
                    Screens.WhenShown<AttributeExpressionEditorView>(e => { e.ExpressionString = "[Length] * 2"; Click(e, "OK"); });
                    // LookUpEdit derives from ButtonEdit, so it is excluded to find the expression
                    // button.
                    var button = info.Controls.OfType<ButtonEdit>().Single(b => !(b is LookUpEdit));
                    button.PerformClick(button.Properties.Buttons[0]);
                    expression = button.Text;
                    // The second OK, with a group picked, ends at the group's hidden member;
                    // Cancel then closes the form.
                    Click(f, "[ButtonOk]");
                    Click(f, "[ButtonCancel]");
                });
                ((IBaseGridUC)uc).AddObject();
                main.Close();
                Assert.Equal("[Length] * 2", expression);
                // Skip(1) drops the first recorded message. The two left come from the first and
                // second OK clicks, in that order.
                Assert.Equal(new[] { "[Input_ValueIsInvalid]", "Member '[80130]' not found in " + typeof(AttributeText).FullName }, ClientKernel.Messages.Skip(1));
                Assert.DoesNotContain("Area", Names);
            }
        }

        /// <summary>
        /// The expression editor opens at the zoom it was closed at, also where the decimal separator is a comma.
        /// </summary>
        [Fact]
        public void TheExpressionEditorOpensAtItsLastZoomWhereTheDecimalSeparatorIsAComma()
        {
            // Saved before the kernel loads, so the finally block can restore it even when an
            // assertion fails.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (ClientKernel.Load())
            {
                Screens.Open("Attributes").Close();
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    var zoomed = new CustomExpressionEditorControl();
                    // The zoom is set while the first editor is shown, then the editor is closed.
                    // A new control in a new view must read back 1.5 under de-DE, where 1.5 is
                    // written "1,5".
                    using (var editor = new CustomExpressionEditorView(zoomed, "")) { editor.Show(); zoomed.ZoomFactor = 1.5f; editor.Close(); }
                    var reopened = new CustomExpressionEditorControl();
                    using (var editor = new CustomExpressionEditorView(reopened, "")) { editor.Show(); Assert.Equal(1.5f, reopened.ZoomFactor); }
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void RenamingAnAttributeRefusesAnEmptyOrTakenNameAndStopsAtTheNamesHiddenMemberName()
        {
            using (ClientKernel.Load())
            {
                var uc = Open(out var main, "Length", "Width");
                uc.SetActiveRow(Named("Width"));
                // " " checks a whitespace-only name and "Length" a name another row already holds;
                // UpdateCurrentRow must refuse both.
                foreach (var name in new[] { " ", "Length" })
                {
                    Screens.Type(uc.GridView, "Name", name);
                    Assert.False(uc.GridView.UpdateCurrentRow());
                    // Lets the refusal message be shown and recorded before the next value is
                    // typed.
                    Application.DoEvents();
                }
                // Each refusal is recorded with the grid header key before it and a line break
                // after it.
                Assert.Equal(new[] { "The name of an attribute cannot be empty", "An attribute named Length exists already" }.Select(e => "[Gridheader_Attribute] - " + e + System.Environment.NewLine), ClientKernel.Messages.Skip(1));
                // A free name passes validation, and typing it then throws at the name's hidden
                // member.
                var stop = Assert.Throws<KeyNotFoundException>(() => Screens.Type(uc.GridView, "Name", "Height"));
                Assert.StartsWith("Member '[80046]' not found", stop.Message);
                main.Close();
            }
        }

        /// <summary>
        /// Sets the reply to the next question, focuses and selects the named row, then deletes
        /// while messages are closed.
        /// </summary>
        private static void Delete(BaseGridUC uc, string name, DialogResult answer)
        {
            ClientKernel.Answer = answer;
            uc.SetActiveRow(Named(name));
            uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);
            using (Screens.CloseMessages())
                uc.DeleteObjects();
        }

        [Fact]
        public void AnAttributeIsDeletedAfterAWarningWhenAnotherAttributesExpressionNamesIt()
        {
            using (ClientKernel.Load())
            {
                var uc = Open(out var main, "Length", "Width", "Area");
                Named("Area").Expression = "[Length] * 2";
                Data.CommitAll();
                var answer = ClientKernel.Answer;
                try
                {
                    // Length answered No stays after the in-use warning. Answered Yes, it goes
                    // after the same warning. Width, not named in any expression, goes after
                    // "[Delete_1_Item]" with OK.
                    foreach (var (name, reply) in new[] { ("Length", DialogResult.No), ("Length", DialogResult.Yes), ("Width", DialogResult.OK) })
                        Delete(uc, name, reply);
                    // Area is deleted last and is refused with a FunctionalException, so it is the
                    // only name left.
                    var formula = Assert.Throws<FunctionalException>(() => Delete(uc, "Area", DialogResult.OK));
                    Assert.Equal("Formel YouCantRemove", formula.Message);
                }
                finally
                {
                    // Restored so later tests start from the reply that was set before this one.
                    ClientKernel.Answer = answer;
                }
                main.Close();
                Assert.Equal(new[] { "[WarningAttributeInUseInExpressionOfOtherAttributes]", "[WarningAttributeInUseInExpressionOfOtherAttributes]", "[Delete_1_Item]" }, ClientKernel.Messages.Skip(1));
                Assert.Equal(new[] { "Area" }, Names);
            }
        }

        /// <summary>
        /// The type button of an attribute that is not in use opens the change form (its controller and type helper as
        /// the attribute controller takes them); the chosen type goes to the attribute service, which makes the new
        /// attribute in the old one's group and stops at the group's hidden member name. (The type list's items hold
        /// their type as a tag and no value; the radio group stand-in selects by value, so a choice reads as Text.)
        /// </summary>
        [Fact]
        public void TheTypeChangeFormReturnsTheTypeAndTheChangeStopsAtTheGroupsHiddenMemberName()
        {
            using (ClientKernel.Load())
            {
                var uc = Open(out var main, "Length");
                var length = Named("Length");
                // The not-in-use change form only applies to an attribute no other object uses, so
                // this checks that precondition first.
                Assert.False(length.InUse);
                // OK is clicked with nothing changed, so the returned type is still Text.
                Screens.WhenShown<AttributeDefinitionForm>(f => Click(f, "[ButtonOk]"));
                var helper = ServiceLocator.Get<IAttributeDefinitionTypeDtoHelper>();
                var type = ServiceLocator.Get<IAttributeDefinitionFormController>().OpenChangeAttributeNotInUseForm(helper.GetAttributeTypeDto(length));
                Assert.Equal(AttributeMainType.Text, type.AttributeMainType);
                var stop = Assert.Throws<KeyNotFoundException>(() => ServiceLocator.Get<IAttributeService>().ChangeAttributeTypeFromAttribute(length, type));
                Assert.StartsWith("Member '[80130]' not found", stop.Message);
                main.Close();
            }
        }

        /// <summary>
        /// The count form of a new count attribute (kind None) starts on the first kind of count; that of a stored
        /// hardware-structure count keeps its kind.
        /// </summary>
        [Fact]
        public void TheCountFormStartsANewCountOnTheFirstKindAndKeepsAStoredHardwareStructureCount()
        {
            using (ClientKernel.Load())
            {
                Open(out var main);
                var forms = ServiceLocator.Get<IAttributeDefinitionFormController>();
                // Builds a Count type with the given kind and scope, accepts the in-use form with
                // OK, and returns the kind the form gives back.
                AttributeCountMainType KindAfterOk(AttributeCountMainType kind, AttributeCountScope scope)
                {
                    var type = new AttributeDefinitionTypeDto { AttributeMainType = AttributeMainType.Count };
                    type.SubtypeDto.CountType = kind;
                    type.SubtypeDto.CountScope = scope;
                    Screens.WhenShown<AttributeDefinitionForm>(f => Click(f, "[ButtonOk]"));
                    return forms.OpenChangeAttributeInUseForm(type).SubtypeDto.CountType;
                }
                // A new count of kind None comes back as ProjectStructure, the first kind. A
                // stored IOHardwareStructure count with project scope keeps its kind.
                Assert.Equal(AttributeCountMainType.ProjectStructure, KindAfterOk(AttributeCountMainType.None, default));
                Assert.Equal(AttributeCountMainType.IOHardwareStructure, KindAfterOk(AttributeCountMainType.IOHardwareStructure, AttributeCountScope.Project));
                main.Close();
            }
        }

        [Fact]
        public void CopyingAnAttributeOpensItsFormWithItsFieldsAndStopsAtTheGroupsHiddenMemberName()
        {
            using (ClientKernel.Load())
            {
                var uc = Open(out var main, "Length");
                string name = null;
                OnForm((f, info) =>
                {
                    // Read before the OK click, so it shows the copied attribute's name as the
                    // form first fills it.
                    name = info.Controls.OfType<TextEdit>().First().Text;
                    PickGroup(info);
                    Click(f, "[ButtonOk]");
                    Click(f, "[ButtonCancel]");
                });
                uc.SetActiveRow(Named("Length"));
                uc.CopyObject();
                main.Close();
                Assert.Equal("Length", name);
                // The copy leaves only the group's hidden-member failure; no invalid-input
                // message, because a group is picked before the first OK.
                Assert.Equal(new[] { "Member '[80130]' not found in " + typeof(AttributeText).FullName }, ClientKernel.Messages.Skip(1));
            }
        }
    }
}
