using DevExpress.XtraEditors;

namespace Fentavex.TypicalManager.Client.Components.FentavexCheckEdit
{
    [System.ComponentModel.ToolboxItem(true)]
    public class FentavexCheckEdit : CheckEdit
    {
        /// <summary>
        /// Runs once before the type is first used, registering the repository item so the
        /// "FentavexCheckEdit" editor name can be resolved.
        /// </summary>
        static FentavexCheckEdit()
        {
            RepositoryItemFentavexCheckEdit.RegisterFentavexCheckEdit();
        }

        public FentavexCheckEdit()
        {
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemFentavexCheckEdit Properties => base.Properties as RepositoryItemFentavexCheckEdit;

        public override string EditorTypeName => "FentavexCheckEdit";
    }
}
