/*
 * Edits the unique-identifier subtype of an attribute definition through one lookup offering
 * Numeric and Guid. On layout the lookup is built, preselected from SubtypeDto.UniqueIdentifier
 * and added to the subtype user control, and only then is its change handler attached. The handler
 * writes each later selection back to SubtypeDto. Validation reports whether the lookup holds a
 * value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Utils.Enums;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;
using ApplicationDtoEnum = Fentavex.TypicalManager.Client.Interfaces.EnumType;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public class AttributeDefinitionSubtypeUniqueIdentifierController : AttributeDefinitionSubtypeBaseController, IAttributeDefinitionSubtypeUniqueIdentifierController
    {
        private LookUpEdit fSelectionListLookUpEdit;

        public AttributeDefinitionSubtypeUniqueIdentifierController()
        {
        }

        internal override void CreateLayout(IAttributeDefinitionSubtypeUC subtypeUC)
        {
            CreateUniqueIdentifierLookupEdit();
            subtypeUC.AddControl(fSelectionListLookUpEdit);
            // Events are wired after the initial EditValue is set, so the preselection does not
            // run the change handler.
            SetEvents();
        }

        private void CreateUniqueIdentifierLookupEdit()
        {
            fSelectionListLookUpEdit = CreateEnumLookupEdit(new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FIRST_ROW), CreateUniqueIdentifierDataSource(), ColumnSortOrder.Ascending);
            // SubtypeDto.UniqueIdentifier must already be Numeric or Guid, because First throws
            // when no entry key matches.
            fSelectionListLookUpEdit.EditValue = ((List<ApplicationDtoEnum>)fSelectionListLookUpEdit.Properties.DataSource).First(value => value.Key == (int)SubtypeDto.UniqueIdentifier);
            // Writes the preselected value straight back, so SubtypeDto and the editor agree from
            // the start.
            SubtypeDto.UniqueIdentifier = GetSelectedAttributeDefinitionSelectionListEnumValue();
        }

        private void SelectionListLookUpEditEditValueChanged(object sender, System.EventArgs e)
        {
            // Values that are not enum entries, such as null after clearing, leave SubtypeDto
            // unchanged.
            if (!(fSelectionListLookUpEdit.EditValue is ApplicationDtoEnum))
            {
                return;
            }
            SubtypeDto.UniqueIdentifier = GetSelectedAttributeDefinitionSelectionListEnumValue();
        }

        [NotNull]
        private List<ApplicationDtoEnum> CreateUniqueIdentifierDataSource()
        {
            // Each entry pairs the enum's integer value as Key with a localized caption.
            // GetSelectedAttributeDefinitionSelectionListEnumValue casts that Key back to the
            // enum.
            return new List<ApplicationDtoEnum>
            {
                new ApplicationDtoEnum((int) AttributeIdentifierType.Numeric, Resource.AttributeIdentifier_Numeric),
                new ApplicationDtoEnum((int) AttributeIdentifierType.Guid, Resource.AttributeIdentifier_Guid)
            };
        }

        private AttributeIdentifierType GetSelectedAttributeDefinitionSelectionListEnumValue()
        {
            return (AttributeIdentifierType)((ApplicationDtoEnum)fSelectionListLookUpEdit.EditValue).Key;
        }

        private void SetEvents()
        {
            fSelectionListLookUpEdit.EditValueChanged += SelectionListLookUpEditEditValueChanged;
        }

        protected override Dictionary<Control, bool> GetValidatedValues()
        {
            // The lookup counts as valid when NotIsNullOrEmpty holds for its EditValue.
            return new Dictionary<Control, bool>
            {
                { fSelectionListLookUpEdit, fSelectionListLookUpEdit.EditValue.NotIsNullOrEmpty() }
            };
        }
    }
}
