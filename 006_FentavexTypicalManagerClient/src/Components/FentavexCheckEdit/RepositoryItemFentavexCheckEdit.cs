/*
 * Defines the repository item behind a custom check editor and adds a context image and its
 * alignment to it. The static constructor registers the editor under FENTAVEX_CHECK_EDIT_NAME with
 * the DevExpress editor registry before the type is first used. That registration ties together
 * the editor, repository item, view info and painter types. Settings are copied between items
 * through Assign.
 */
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;

namespace Fentavex.TypicalManager.Client.Components.FentavexCheckEdit
{
    /// <summary>
    /// The attribute names the static registration method, so designers can find and register the
    /// editor by that method.
    /// </summary>
    [UserRepositoryItem(nameof(RegisterFentavexCheckEdit))]
    public class RepositoryItemFentavexCheckEdit : RepositoryItemCheckEdit
    {
        public const string FENTAVEX_CHECK_EDIT_NAME = "FentavexCheckEdit";

        /// <summary>
        /// Registers before first use. Each call to RegisterFentavexCheckEdit adds another entry
        /// under FENTAVEX_CHECK_EDIT_NAME.
        /// </summary>
        static RepositoryItemFentavexCheckEdit() => RegisterFentavexCheckEdit();

        public RepositoryItemFentavexCheckEdit() => InitializeComponent();
        /// <summary>
        /// The container takes ownership of this item, so disposing the container disposes the item
        /// too.
        /// </summary>
        public RepositoryItemFentavexCheckEdit(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Must match the name used in RegisterFentavexCheckEdit so that the registry entry is
        /// found for this item.
        /// </summary>
        public override string EditorTypeName => FENTAVEX_CHECK_EDIT_NAME;

        public static void RegisterFentavexCheckEdit()
        {
            // One painter instance is created per registration and passed to the registry with the
            // three types.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(FENTAVEX_CHECK_EDIT_NAME,
              typeof(FentavexCheckEdit),
              typeof(RepositoryItemFentavexCheckEdit),
              typeof(FentavexCheckEditViewInfo),
              new FentavexCheckEditPainter(), true));
        }

        private Image fContextImage;
        public Image ContextImage
        {
            get { return fContextImage; }
            // Assigning the same image reference is ignored. Any other value raises a
            // properties-changed notification so the editor repaints.
            set
            {
                if (fContextImage == value)
                {
                    return;
                }

                fContextImage = value;
                OnPropertiesChanged();
            }
        }

        private ContextImageAlignment fContextImageAlignment;
        public ContextImageAlignment ContextImageAlignment
        {
            get { return fContextImageAlignment; }
            set
            {
                if (fContextImageAlignment == value)
                {
                    return;
                }

                fContextImageAlignment = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// Copies the base settings first, then the two context fields, but only when the source is
        /// the same kind of item. Any other RepositoryItem gets base settings only. The fields are
        /// written directly, so no per-property change notification fires inside the update block.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemFentavexCheckEdit combo = item as RepositoryItemFentavexCheckEdit;
                if (combo == null)
                {
                    return;
                }

                fContextImage = combo.ContextImage;
                fContextImageAlignment = combo.ContextImageAlignment;
            }
            finally { EndUpdate(); }
        }

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
