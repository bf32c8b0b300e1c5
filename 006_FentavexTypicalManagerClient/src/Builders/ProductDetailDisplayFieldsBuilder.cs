/*
 * Builds the column layouts for the product grids: the product detail list, the product detail
 * attribute list and the main product list. The two detail methods reuse GridField instances that
 * the constructor creates once. Each detail call then sets ReadOnly on those shared instances
 * through SetReadonly. As a result, a later call also changes the columns inside lists that
 * earlier calls returned. The main product method and the name lookup build new objects on every
 * call.
 */
using DevExpress.Data;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Collections.Generic;
using System.Linq;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class ProductDetailDisplayFieldsBuilder : Interfaces.IProductDetailDisplayFieldsBuilder
    {
        public ProductDetailDisplayFieldsBuilder()
        {
            // The detail fields are built once per builder and shared by every list the detail
            // methods return. The values set here are only the starting state, because SetReadonly
            // later changes ReadOnly on these same objects.
            fNameGridField = new GridField(typeof(UnboundColumnType), nameof(IProduct.Name), Lang.GetString("Gridheader_Name"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.Lookup);
            fFunctionGridField = new GridField(typeof(string), nameof(IProduct.Function), Lang.GetString("Gridheader_Function"), true);
            fConfigurationGridField = new GridField(typeof(UnboundColumnType), "ConfigurationTokens", Lang.GetString("GridHeaderConfigurations"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.ConfigurationTokens);
            // Has the same field name and header as the field above, but displays as a lookup
            // instead of configuration tokens. Only the attribute list uses it.
            fConfigurationGridFieldAsObject = new GridField(typeof(UnboundColumnType), "ConfigurationTokens", Lang.GetString("GridHeaderConfigurations"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.Lookup);
            fDescriptionGridField = new GridField(typeof(string), nameof(IProduct.Description), Lang.GetString("Gridheader_Description"), true);
            fSequenceNumberGridField = new GridField(typeof(int), nameof(IProduct.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false);
        }

        /// <summary>
        /// Because these fields are readonly, the references cannot change, but the GridField
        /// objects they point to are changed in place by SetReadonly.
        /// </summary>
        private readonly GridField fNameGridField;
        private readonly GridField fFunctionGridField;
        private readonly GridField fConfigurationGridField;
        private readonly GridField fConfigurationGridFieldAsObject;
        private readonly GridField fDescriptionGridField;
        private readonly GridField fSequenceNumberGridField;

        /// <summary>
        /// Returns five columns in this order: name, function, configuration tokens, description
        /// and sequence number. The read-only flags are set before DisableSorting is called.
        /// </summary>
        public List<GridField> GetProductDetailDisplayFields(bool isReadonly)
        {
            List<GridField> gridFields = new List<GridField>()
            {
                fNameGridField,
                fFunctionGridField,
                fConfigurationGridField,
               fDescriptionGridField,
               fSequenceNumberGridField
            };
            SetReadonly(gridFields, isReadonly);
            gridFields.DisableSorting();
            return gridFields;

        }

         

        /// <summary>
        /// Returns four columns: it uses the lookup form of the configuration field and has no
        /// function column.
        /// </summary>
        public List<GridField> GetProductDetailAttributeDisplayFields(bool isReadonly)
        {
            List<GridField> gridFields = new List<GridField>()
            {
                fNameGridField,
                fConfigurationGridFieldAsObject,
               fDescriptionGridField,
               fSequenceNumberGridField
            };
            SetReadonly(gridFields, isReadonly);
            gridFields.DisableSorting();

            return gridFields;
        }

         

        /// <summary>
        /// With isReadonly false, only the name and configuration fields become editable. Function,
        /// description and sequence number keep their ReadOnly value, which is true from the
        /// constructor unless something else changed it. With isReadonly true, every field in the
        /// list is locked. Fields not in the passed list are never touched.
        /// </summary>
        private void SetReadonly(List<GridField> gridFields, bool isReadonly)
        {
            if (isReadonly == false)
            {
                // The match is on the localized header text, not the field name, so both
                // configuration fields are found. Changing that resource string, or giving another
                // column the same header text, changes which columns become editable. Fields
                // outside the match keep whatever ReadOnly they already have; the name field, built
                // editable, is unlocked too.
                foreach (var gridField in gridFields.Where(gridField => gridField == fNameGridField || gridField.ColumnHeader == Lang.GetString("GridHeaderConfigurations")))
                {
                    gridField.ReadOnly = false;
                }
            }
            else
            {
                // Because these fields are shared, a call with true also locks name and
                // configuration in any list returned earlier. They stay locked until a later call
                // passes false.
                gridFields.ForEach(x => x.ReadOnly = true);
            }
        }

        /// <summary>
        /// Builds a fresh list of fourteen columns on every call. Name is a custom combo box whose
        /// lookup data comes from productNames. StructureCode and TagCode are created hidden.
        /// StructureId, SequenceNumber and the unbound in-use checkbox are read-only, and every
        /// other column is editable. SequenceNumber carries the ascending sort.
        /// </summary>
        List<GridField> Interfaces.IProductDetailDisplayFieldsBuilder.GetMainProductDisplayFields(System.Collections.Generic.IEnumerable<IProductName> productNames)
        {
            return new List<GridField>()
            {
                new GridField(typeof(string), nameof(IProduct.Id), Lang.GetString("Gridheader_Id"), false ),
                new GridField(typeof(string), nameof(IProduct.Name), Lang.GetString("Gridheader_Name"), false,ColumnSortOrder.None,GridFieldDisplayFieldType.ComboBoxCustom){Lookup = GetProductNameLookUpData(productNames)},
                new GridField(typeof(string), "NameExtra", Lang.GetString("Gridheader_NameExtra"), false),
                new GridField(typeof(string), nameof(IProduct.Description), Lang.GetString("Gridheader_Description"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.MultiLine),                
                new GridField(typeof(string), nameof(IProduct.Group), Lang.GetString("Gridheader_Group"), false),                
                new GridField(typeof(string), "StructureCode", Lang.GetString("Gridheader_StructureCode"), false) { Visible = false },
                new GridField(typeof(string), "StructureId", Lang.GetString("Gridheader_StructureId"), true),
                new GridField(typeof(string), "TagCodeDescription", Lang.GetString("Gridheader_TagCodeDescription"), false),
                new GridField(typeof(string), "TagCodeDescriptionExtra", Lang.GetString("Gridheader_TagCodeDescriptionExtra"), false),  
                new GridField(typeof(string), "TagCode", Lang.GetString("Gridheader_TagCode"), false) { Visible = false },                
                new GridField(typeof(string), nameof(IProduct.SubGroup), Lang.GetString("Gridheader_SubGroup"), false),                
                new GridField(typeof(bool), nameof(IProduct.Enabled), Lang.GetString("Gridheader_Enable"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.Checkbox),  
                new GridField(typeof(int), nameof(IProduct.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false),
                new GridField(typeof(UnboundColumnType), "UnboundInUse", Lang.GetString("Gridheader_InUse"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.Checkbox, true)
                              
            };
        }


        /// <summary>
        /// Wraps productNames as lookup data. LanguageValue is both the member that is shown and
        /// the only column listed. The main product list uses this for its Name combo box.
        /// </summary>
        public GridFieldLookupData GetProductNameLookUpData(System.Collections.Generic.IEnumerable<IProductName> productNames)
        {
            return new GridFieldLookupData(productNames, null, nameof(IProductName.LanguageValue), new List<string>() { nameof(IProductName.LanguageValue) }, true, true);
        }
     
        
    }
}
