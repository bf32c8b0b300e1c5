/*
 * Builds a product lookup grid for a project: six translated columns, one of them unbound, plus a
 * handler that fills the unbound product name per row in the chosen language.
 * GetProjectProductDisplayFieldsTranslated supplies the column list. GetProjectProductsUC hands
 * that list and the products to GridLookupUC, then hooks CustomUnboundColumnData on the control's
 * grid view.
 */
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class ProjectProductGridLookUpUcBuilder : IProjectProductGridLookUpUcBuilder
    {
        public GridLookupUC GetProjectProductsUC(ILanguage language, IEnumerable<IProduct> productCollection)
        {
            var result = new GridLookupUC(GetProjectProductDisplayFieldsTranslated(), productCollection);
            // The handler captures the language passed at build time, so names stay in that
            // language for the control's lifetime. It does not check e.Column, which is enough
            // while PRODUCTNAME is the only unbound field. The cast assumes every row in the data
            // source is an IProduct. When ProductName is null, e.Value is not assigned.
            result.GridView.CustomUnboundColumnData += delegate (object sender, CustomColumnDataEventArgs e)
            {
                var product = (IProduct)e.Row;
                if (product.ProductStructureBase.ProductName != null)
                {
                    e.Value = product.ProductStructureBase.ProductName.GetTextValue(language);
                }
            };

            return result;
        }

        private List<GridField> GetProjectProductDisplayFieldsTranslated()
        {
            string projectProdId = "Gridheader_ProductId".TranslateMenu();
            string projectProdName = "Gridheader_ProductName".TranslateMenu();
            string projectProdDescriptionName = "Gridheader_Description".TranslateMenu();
            string group = "Gridheader_Group".TranslateMenu();
            string subgroup = "Gridheader_SubGroup".TranslateMenu();
            string sequenceNumber = "Gridheader_SequenceNumber".TranslateMenu();

            // Column names come from property lambdas, so a rename in IProduct follows into the
            // grid. The last field passes ColumnSortOrder.Ascending, which orders rows by sequence
            // number.
            var displayFields = new List<GridField>
            {
                new GridField(typeof(string), PropertyHelper<IProduct>.GetPropertyName(x => x.Id), projectProdId),
                new GridField(typeof(UnboundColumnType), GridConstants.UnboundField("PRODUCTNAME"), projectProdName),
                new GridField(typeof(string), PropertyHelper<IProduct>.GetPropertyName(x => x.Description), projectProdDescriptionName),
                new GridField(typeof(string), PropertyHelper<IProduct>.GetPropertyName(x => x.Group), group),
                new GridField(typeof(string), PropertyHelper<IProduct>.GetPropertyName(x => x.SubGroup), subgroup),
                new GridField(typeof(int), PropertyHelper<IProduct>.GetPropertyName(x => x.ProductStructureBase.SequenceNumber), sequenceNumber, true, ColumnSortOrder.Ascending)
            };

            return displayFields;
        }
    }
}
