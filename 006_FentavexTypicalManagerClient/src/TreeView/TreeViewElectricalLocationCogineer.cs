/*
 * Backs a read-only tree view of Cogineer configurations, with the roots supplied by the
 * configuration provider. Values and children are sent, by node type, to one of four visitors:
 * Configuration, ConfigurationTypical, TypicalInstance and ConfigurationVariable. Unlike the other
 * trees, an unknown node type makes a value read throw NotSupportedException rather than return
 * null. Child lookups on such nodes return an empty list, and every write throws, so cells cannot
 * be edited through this class.
 */
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewElectricalLocationCogineer : TreeViewCollection
    {
        #region Const

        /// <summary>
        /// This is the only data-field name this tree exposes as a constant.
        /// </summary>
        public const string Field_Value = "Value";


        #endregion

        #region Private Member

        /// <summary>
        /// Each visitor handles one data transfer object type and is reused across all nodes of
        /// that type.
        /// </summary>
        private readonly VisitorElectricalLocationCogineerConfiguration
            fVisitorConfiguration =
                new VisitorElectricalLocationCogineerConfiguration();

        private readonly VisitorElectricalLocationCogineerConfigurationTypical
            fVisitorTypical =
                new VisitorElectricalLocationCogineerConfigurationTypical();

        private readonly VisitorElectricalLocationCogineerTypicalInstance
            fVisitorInstance =
                new VisitorElectricalLocationCogineerTypicalInstance();
        private readonly VisitorElectricalLocationCogineerConfigurationVariable
            fVisitorVariable =
                new VisitorElectricalLocationCogineerConfigurationVariable();
        #endregion
        #region constructur
        public TreeViewElectricalLocationCogineer(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        #endregion

        protected override object GetCellValue(string dataFieldName, object target)
        {
            if (target is Configuration)
                return fVisitorConfiguration.GetCellValue<Configuration>(TreeViewType, dataFieldName, target);

            if (target is ConfigurationTypical)
                return fVisitorTypical.GetCellValue<ConfigurationTypical>(TreeViewType, dataFieldName, target);
            
            if (target is TypicalInstance)
                return fVisitorInstance.GetCellValue<TypicalInstance>(TreeViewType, dataFieldName, target);
            
            if (target is ConfigurationVariable)
                return fVisitorVariable.GetCellValue<ConfigurationVariable>(TreeViewType, dataFieldName, target);
            
            // Reading a value from a node none of the four visitors handles is treated as an error
            // rather than shown as an empty cell.
            throw new System.NotSupportedException();
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is Configuration)
                return fVisitorConfiguration.GetChildObjects<Configuration>(TreeViewType, target);

            if (target is ConfigurationTypical)
                return fVisitorTypical.GetChildObjects<ConfigurationTypical>(TreeViewType, target);
            
            if (target is TypicalInstance)
                return fVisitorInstance.GetChildObjects<TypicalInstance>(TreeViewType, target);

            if (target is ConfigurationVariable)
                return fVisitorVariable.GetChildObjects<ConfigurationVariable>(TreeViewType, target);

            // An empty list, not null, is returned, so an unknown node is shown as a leaf with no
            // children.
            return new ArrayList();
        }

        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // Every write attempt throws, whatever the field or node.
            throw new System.NotSupportedException();
        }

        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // The rootObject argument is not used; the roots come from the provider, which is
            // resolved through ServiceLocator on each call.
            return ServiceLocator.Get<TypicalManager.Services.IConfigurationProvider>().GetCogineerConfigurations();
        }
    }
}
