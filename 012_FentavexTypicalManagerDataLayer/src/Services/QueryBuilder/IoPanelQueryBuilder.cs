/*
 * Builds the text of two SELECT statements over IO-panel views; neither method runs anything. Each
 * query is filtered by a @ProjectId parameter, which the caller must bind when running it. Column
 * names are interpolated from the view classes' members. The FROM target is taken from nameof of
 * the view class, so renaming a class changes the view the SQL names.
 */
using Fentavex.TypicalManager.DataLayer.Definition.Tables;
using Fentavex.TypicalManager.DataLayer.Definition.Views;

namespace Fentavex.TypicalManager.DataLayer.Services.QueryBuilder
{
    internal class IoPanelQueryBuilder
    {
        internal string CreateSelectModules()
        {
            // The column order in this list is the order of the result set, so a caller that reads
            // by ordinal depends on it.
            string sql = $@"SELECT 
                        {ViewIoPanelProductModuleIos.GuiPresentationType},
                        {ViewIoPanelProductModuleIos.InstanceModuleGlobalId},
                        {ViewIoPanelProductModuleIos.InstanceProductGlobalId},
                        {ViewIoPanelProductModuleIos.IoSignalTypeName},
                        {ViewIoPanelProductModuleIos.IoSymbolicName},
                        {ViewIoPanelProductModuleIos.IoTextItemTranslatedValue},
                        {ViewIoPanelProductModuleIos.IoTypeName},
                        {ViewIoPanelProductModuleIos.ModuleName},
                        {ViewIoPanelProductModuleIos.ModuleFunction},
                        {ViewIoPanelProductModuleIos.ModuleGlobalId},
                        {ViewIoPanelProductModuleIos.ModuleSequenceNumber},
                        {ViewIoPanelProductModuleIos.PanelOid},
                        {ViewIoPanelProductModuleIos.PanelName},
                        {ViewIoPanelProductModuleIos.ProjectOid},
                        {ViewIoPanelProductModuleIos.StructureCode},
                        {ViewIoPanelProductModuleIos.StructureGlobalId},
                        {ViewIoPanelProductModuleIos.StructureId},
                        {ViewIoPanelProductModuleIos.TagId}
                    FROM {nameof(ViewIoPanelProductModuleIos)}
                    WHERE {ViewIoPanelProductModuleIos.ProjectOid} = @ProjectId";
            // The string is rebuilt on every call, with no caching.
            return sql;
        }

        internal string CreateSelectProducts()
        {
            // ProjectOid is returned even though it is also the filter, so every row carries the
            // value that was asked for.
            string sql = $@"SELECT 
                {ViewIoPanelProjectProducts.GuiPresentationType},
                {ViewIoPanelProjectProducts.ProductStructureBaseOid}, 
                {ViewIoPanelProjectProducts.ParentProjectProductOid},
                {ViewIoPanelProjectProducts.StructureCode}, 
                {ViewIoPanelProjectProducts.StructureGlobalId}, 
                {ViewIoPanelProjectProducts.StructureId}, 
                {ViewIoPanelProjectProducts.ProductSequenceNumber}, 
                {ViewIoPanelProjectProducts.ProductId}, 
                {ViewIoPanelProjectProducts.InstanceProductGlobalId}, 
                {ViewIoPanelProjectProducts.ProductNameTranslated}, 
                {ViewIoPanelProjectProducts.TagId}, 
                {ViewIoPanelProjectProducts.TagCodeDescription}, 
                {ViewIoPanelProjectProducts.TagCodeDescriptionExtra},
                {ViewIoPanelProjectProducts.PanelName},
                {ViewIoPanelProjectProducts.PanelOid},
                {ViewIoPanelProjectProducts.ProjectOid}
            FROM {nameof(ViewIoPanelProjectProducts)}
            WHERE {ViewIoPanelProjectProducts.ProjectOid} = @ProjectId";
            return sql;
        }
    }
}
