/*
 * Describes the grid columns for software typicals as lists of GridField. The main list is built
 * on ITypicalLogical rows, and the selection list is built on ISelectionTypicalSoftware rows.
 * Subclasses supply only the header of the typical-type column. This class fills in the relation
 * name and the column set that the generic TypicalDisplayFieldsBuilder base asks for. The Encoding
 * column gets a fixed lookup built from the EncodingCodePages enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal abstract class TypicalSoftwareDisplayFieldsBuilder<TTemplateType> :
        TypicalDisplayFieldsBuilder<TTemplateType>, ITypicalSoftwareDisplayFieldsBuilder<TTemplateType>
        where TTemplateType : ITemplateTypeSoftware
    {
        /// <summary>
        /// Rows start sorted ascending by logical typical name. The fourth argument, the read-only
        /// flag used in the same position in GetDisplayFields, is true for the manufacturer, file,
        /// import date, user and in-use columns. Enabled is the only column here whose readOnly is
        /// set to false explicitly.
        /// </summary>
        List<GridField> ITypicalSoftwareDisplayFieldsBuilder<TTemplateType>.GetMainDisplayFields()
        {
            var list = new List<GridField>();

            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.Name,
                Resources.Gridheader_LogicalTypical, sortOrder: ColumnSortOrder.Ascending) );
            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.Description,
                Resources.Gridheader_Description));
            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.Group,
                Resources.Gridheader_Group));
            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.SubGroup,
                Resources.Gridheader_SubGroup));

            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.PluginModuleSetting.Name,
                Resources.Gridheader_TypicalManufacturer, true));
            // The file name is typed as UnboundColumnType, not string, and is shown as a link.
            list.Add(new GridField(typeof(UnboundColumnType), (ITypicalLogical i) => i.FileName,
                Resources.Gridheader_FileName, true, displayFieldType:GridFieldDisplayFieldType.Link));
            list.Add(new GridField(typeof(DateTime), (ITypicalLogical i) => i.FileDate,
                Resources.Gridheader_TypicalImportDate, true, displayFieldType: GridFieldDisplayFieldType.DateTime));
            list.Add(new GridField(typeof(string), (ITypicalLogical i) => i.UserName,
                Resources.Gridheader_TypicalUser, true));
            list.Add(new GridField(typeof(bool), (ITypicalLogical i) => i.IsTemplate,
                Resources.Gridheader_IsTemplate));

            // The column is bound by the name "Encoding" instead of a lambda. Its values come from
            // the enum lookup below, not from free text.
            list.Add(new GridField(typeof(string), "Encoding",
                Resources.GridHeaderEncoding, displayFieldType: GridFieldDisplayFieldType.Lookup){Lookup = GetEncodingLookupData()});
            list.Add(new GridField(typeof(bool), (ITypicalLogical i) => i.Enabled,
                Resources.Gridheader_Enable, readOnly: false));
            // This value is not a property of the typical. It comes from the unbound column named
            // UnboundInUse.
            list.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse",
                Resources.Gridheader_InUse, true));
            return list;
        }

        /// <summary>
        /// The base class receives the TemplateTypeSoftware relation name of
        /// ISelectionTypicalSoftware. That name is the one passed back into GetDisplayFields for
        /// the template-type lookup column.
        /// </summary>
        protected override string TemplateTypeRelationName => nameof(ISelectionTypicalSoftware.TemplateTypeSoftware);
     
        protected abstract string GetTypicalTypeColumnHeader();

        /// <summary>
        /// Each column reads through the selection's TypicalSoftware reference. The exception is
        /// SequenceNumber, which sits on the selection itself.
        /// </summary>
        protected override List<GridField> GetDisplayFields(bool readOnly, string templateTypeRelationName, IEnumerable<TTemplateType> templateTypes)
        {
            var list = new List<GridField>();
            
            list.Add(new GridField(typeof(string), (ISelectionTypicalSoftware i) => i.TypicalSoftware.Name,
                GetTypicalTypeColumnHeader()));
            list.Add(new GridField(typeof(string), (ISelectionTypicalSoftware i) => i.TypicalSoftware.PluginModuleSetting.Name,
                Resources.Gridheader_TypicalManufacturer));
            list.Add(new GridField(typeof(string), (ISelectionTypicalSoftware i) => i.TypicalSoftware.Group,
                Resources.Gridheader_Group));
            list.Add(new GridField(typeof(string), (ISelectionTypicalSoftware i) => i.TypicalSoftware.SubGroup,
                Resources.Gridheader_SubGroup));
            // SequenceNumber is hidden but sorted ascending, so selections appear in sequence
            // order without showing the number.
            list.Add(new GridField(typeof(int), (ISelectionTypicalSoftware i) => i.SequenceNumber,
                Resources.Gridheader_SequenceNumber, sortOrder: ColumnSortOrder.Ascending) { Visible = false });

            // Only this column takes the caller's readOnly flag. Its lookup is limited to the
            // supplied templateTypes, wrapped in an EntityCollection, and it shows each one's
            // Name.
            list.Add(new GridField(typeof(string), templateTypeRelationName, Resources.Gridheader_TemplateType, readOnly,
                displayFieldType: GridFieldDisplayFieldType.Lookup)
            { Lookup = new GridFieldLookupData(new EntityCollection<TTemplateType>(templateTypes), null, nameof(ITemplateTypeBase.Name), new List<string> { nameof(ITemplateTypeBase.Name) }) });

            return list;

        }

        /// <summary>
        /// The lookup lists every value of EncodingCodePages, with "Value" and "Name" given as the
        /// member names. Delete is hidden and disabled, and the text editor is disabled, so an
        /// encoding can only be picked from the list, never cleared or typed.
        /// </summary>
        private GridFieldLookupData GetEncodingLookupData()
        {
            var lookup = new GridFieldLookupData(Enum.GetValues(typeof(EncodingCodePages)), "Value", "Name", new List<string> { "Name" });
            lookup.ShowDeleteButton = false;
            lookup.EnableDelete = false;
            lookup.TextEditStyle = TextEditStyles.DisableTextEditor;
            return lookup;
        }
    }
}
