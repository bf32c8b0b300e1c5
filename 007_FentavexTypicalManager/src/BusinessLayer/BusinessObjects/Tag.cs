/*
 * Persists the code, id and description texts for one product-structure node and keeps them in
 * step with that node and its tree. Setting Code stores the code and looks up a matching format
 * item that derives CodeDescription for this tag and all tags below it. It then creates a
 * structure format on project nodes that lack one and, if the root project asks for automatic ids
 * and the code validates, generates a new Id. A change to Id in turn triggers structure-format
 * creation and flags the project's sequence numbers for recomputation. The node link is two-way,
 * so the ProductStructureBase setter also sets or clears the node's Tag.
 */
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    using DataLayer.DataEntities;

    using DevExpress.Xpo;

    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Interface.BusinessLayer.Service;
    using Interface.Utils.Dto;

    using System.Collections.Generic;
    using System.Linq;

    using Utils.Exceptions;

    using XpoWrapper;

    using Fentavex.TypicalManager.Services;

    public class Tag : FentavexOid, ITag
    {

        #region Field

        private const string TYPE_DISPLAY = "Tag";

        private const string TYPE_ID_STRING = "TAG";

        /// <summary>
        /// UpdateCode sets this to whether the Id is to be regenerated from the new code.
        /// GetValidation passes it to the code validation and clears it once that validation
        /// returns null.
        /// </summary>
        bool fIdChangedByChangingCode;

        [Persistent("ProductStructureBase")]
        private ProductStructureBase fProductStructureBase; // set in constructor                
        [Persistent("Code")]
        private string fCode;
        [Persistent("Id")]
        [Size(SizeAttribute.Unlimited)]
        private string fId;
        [Persistent("CodeDescription")]
        private string fCodeDescription;
        [Persistent("CodeDescriptionExtra")]
        private string fCodeDescriptionExtra;



        /// <summary>
        /// While non-null, CodeDescription is derived from Code through this item, and direct
        /// assignments to CodeDescription are ignored.
        /// </summary>
        [Persistent("TagCodeFormatItem")]
        private TagCodeFormatItem fTagCodeFormatItem; // xpo property
        [Persistent("TagStructureFormat")]
        private TagStructureFormat fTagStructureFormat; // xpo property

        #endregion

        #region Constructor

        internal Tag(Session session) : base(session)
        {
        }

        /// <summary>
        /// Assigns the field directly, so unlike the ProductStructureBase setter this does not set
        /// the node's Tag back-reference.
        /// </summary>
        internal Tag(Session session, ProductStructureBase x) : this(session)
        {
            fProductStructureBase = x;
        }

        internal Tag(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        /// <summary>
        /// Copies fields directly, bypassing the setters, so no description lookup, Id generation
        /// or back-reference update runs. Both arguments must cast to Tag. The copy takes the
        /// source Id only when the transferred item is not an IPanel; otherwise its own fId is left
        /// untouched.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            Tag z = ArgumentGuard.CastAs<Tag>(source, false);
            Tag k = ArgumentGuard.CastAs<Tag>(copy, false);

            base.TransferFields(z, k, transferInfo);

            k.fCodeDescription = z.fCodeDescription;
            k.fCodeDescriptionExtra = z.fCodeDescriptionExtra;
            k.fTagCodeFormatItem = z.fTagCodeFormatItem;
            k.fTagStructureFormat = z.fTagStructureFormat;
            k.fCode = z.fCode;
            k.fProductStructureBase = z.fProductStructureBase;

            if (!(transferInfo.TransferredItem is IPanel))
            {
                k.fId = z.fId;
            }
        }
        #endregion

        /// <summary>
        /// Swaps the node for the item that transferInfo maps it to. This goes through the public
        /// setter, so the new node's Tag points back here and the old node loses its Tag if that
        /// Tag was this one.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            ProductStructureBase = transferInfo.LookUpItem(ProductStructureBase);
        }

        IProductStructureBase ITag.ProductStructureBase => ProductStructureBase;

        [PersistentAlias(nameof(fProductStructureBase))]
        public ProductStructureBase ProductStructureBase
        {
            get => fProductStructureBase;
            // Equal values return early without OnChanged. The old node's Tag is cleared only if
            // it still points to this tag, so a node already linked to another tag keeps that
            // link.
            internal set
            {
                if (fProductStructureBase == value) return;

                var lOldValue = fProductStructureBase;

                fProductStructureBase = value;

                if (lOldValue != null)
                {
                    if (lOldValue.Tag == this) lOldValue.Tag = null;
                }

                if (fProductStructureBase != null)
                {
                    fProductStructureBase.Tag = this;
                }

                OnChanged(nameof(ProductStructureBase));
            }
        }

        /// <summary>
        /// Reading this gives false when the tag has no node or the node has no root project.
        /// </summary>
        private bool AutomaticallyGenerateTagId => ProductStructureBase?.RootProject?.AutomaticallyGenerateTagId ?? false;

        public override string TypeDisp => TYPE_DISPLAY;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Null when there is no node, the node has no parent structure, or the parent node has no
        /// tag.
        /// </summary>
        [NonPersistent]
        protected internal Tag ParentTag => ProductStructureBase?.GetParentStructure()?.Tag;

        [NonPersistent]
        protected internal IList<Tag> ChildTags => GetChildTags();

        /// <summary>
        /// Concatenation treats a null part as empty, and Trim strips leading and trailing
        /// whitespace from the joined result.
        /// </summary>
        [NonPersistent]
        public string FullCodeDescription => (CodeDescription + StringUtils.DoubleBlank + CodeDescriptionExtra).Trim();

        [PersistentAlias(nameof(fCode))]
        public string Code
        {
            get => fCode;
            // The value is normalized by StringChecks.IsBlank before the equality check, so an
            // input that normalizes to the current code changes nothing. The Id is regenerated
            // only when the root project has AutomaticallyGenerateTagId set.
            set
            {
                value = StringChecks.IsBlank(value);

                if (fCode == value) return;

                UpdateCode(value, AutomaticallyGenerateTagId);
            }
        }

        [PersistentAlias(nameof(fId))]
        public string Id
        {
            get => fId;
            set
            {
                // Normalized the same way as Code; SetPropertyValue leads to the OnChanged
                // override, which reacts to Id changes.
                value = StringChecks.IsBlank(value);

                if (fId == value) return;

                SetPropertyValue(nameof(Id), ref fId, value);
            }
        }

        [PersistentAlias(nameof(fCodeDescription))]
        public string CodeDescription
        {
            get => fCodeDescription;
            // Ignored while a format item matches, because the description then comes from that
            // item through RefreshTagCodeDescription.
            set
            {
                if (fCodeDescription == value) return;

                if (HasTagCodeFormatMatch) return;

                UpdateCodeDescription(value);
            }
        }

        [PersistentAlias(nameof(fCodeDescriptionExtra))]
        public string CodeDescriptionExtra
        {
            get => fCodeDescriptionExtra;
            set
            {
                if (fCodeDescriptionExtra == value) return;

                SetPropertyValue(nameof(CodeDescriptionExtra), ref fCodeDescriptionExtra, value);
            }
        }

        [NonPersistent]
        public bool HasTagCodeFormatMatch => fTagCodeFormatItem != null;

        [PersistentAlias(nameof(fTagCodeFormatItem))]
        internal TagCodeFormatItem TagCodeFormatItem
        {
            get => fTagCodeFormatItem;
            private set => SetPropertyValue(nameof(fTagStructureFormat), ref fTagCodeFormatItem, value);
        }

        [PersistentAlias(nameof(fTagStructureFormat))]
        public ITagStructureFormat TagStructureFormat
        {
            get => fTagStructureFormat;

            // The value is cast to the concrete TagStructureFormat, so assigning any other
            // ITagStructureFormat implementation throws InvalidCastException.
            set => SetPropertyValue(nameof(fTagStructureFormat), ref fTagStructureFormat, (TagStructureFormat)value);
        }

        ITagStructureFormat ITag.TagStructureFormat => TagStructureFormat;

        /// <summary>
        /// Gives an empty string when there is no node or the node is a LibraryProduct. Otherwise
        /// each node on the path contributes its tag's Id, or an empty string if it is untagged,
        /// and a null path also becomes empty. The three paths below follow the same pattern.
        /// </summary>
        [NonPersistent]
        public string IdAsPath => ProductStructureBase != null && !(ProductStructureBase is LibraryProduct) ? ProductStructureBase.GetPath(x => x.Tag == null ? string.Empty : x.Tag.Id) ?? string.Empty : string.Empty;

        [NonPersistent]
        public string CodeDescriptionAsPath => ProductStructureBase != null && !(ProductStructureBase is LibraryProduct) ? ProductStructureBase.GetPath(x => x.Tag == null ? string.Empty : x.Tag.CodeDescription) ?? string.Empty : string.Empty;

        [NonPersistent]
        public string CodeDescriptionExtraAsPath => ProductStructureBase != null && !(ProductStructureBase is LibraryProduct) ? ProductStructureBase.GetPath(x => x.Tag == null ? string.Empty : x.Tag.CodeDescriptionExtra) ?? string.Empty : string.Empty;

        [NonPersistent]
        public string FullCodeDescriptionAsPath => ProductStructureBase != null && !(ProductStructureBase is LibraryProduct) ? ProductStructureBase.GetPath(x => x.Tag == null ? string.Empty : x.Tag.FullCodeDescription) ?? string.Empty : string.Empty;
               
        /// <summary>
        /// Unlike the paths above, this one is also built for LibraryProduct nodes; an untagged
        /// node or a null Code contributes an empty string.
        /// </summary>
        [NonPersistent]
        public string CodeAsPath => ProductStructureBase.GetPath(x => x.Tag?.Code ?? string.Empty) ?? string.Empty;

        public override string ValidateDelete()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns null for any property not listed, and the code treats null as passing. For Code,
        /// the regeneration flag is passed along and cleared once the result is null. Id uses the
        /// same code validation but without the flag.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            var lTagCodeValidator = new ServiceHolder();

            switch (propertyName)
            {
                case nameof(Code):

                    var lResult = lTagCodeValidator.GetCodeValidation(this, fIdChangedByChangingCode);

                    if (lResult == null)
                        fIdChangedByChangingCode = false;

                    return lResult;

                case nameof(Id):

                    return lTagCodeValidator.GetCodeValidation(this);

                case nameof(CodeDescription):

                    return lTagCodeValidator.GetCodeDescriptionValidation(this);

                case nameof(CodeDescriptionExtra):

                    return lTagCodeValidator.GetCodeDescriptionExtraValidation(this);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Skips the setter's normalization and equality check and always runs UpdateCode with
        /// adaptation off. This clears the regeneration flag and leaves Id as it is.
        /// </summary>
        internal void SetCodeWithoutRegeneratingId(string fValue)
        {
            UpdateCode(fValue, false);
        }

        /// <summary>
        /// The code is stored first, so the format lookup and structure format use the new value.
        /// UpdateTagStructureFormat runs before any new Id is generated, so a format created here
        /// receives the Id as it was before this call. Regeneration happens only when adaptation is
        /// requested and validation returns null.
        /// </summary>
        private void UpdateCode(string fValue, bool fAdaptId)
        {
            SetPropertyValue(nameof(Code), ref fCode, fValue);

            fIdChangedByChangingCode = fAdaptId;


            UpdateTagCodeDescription();
            UpdateTagStructureFormat();
            
            var lTagCodeValidator = new ServiceHolder();

            if (fAdaptId == true)
            {
                if (lTagCodeValidator.GetCodeValidation(this, fIdChangedByChangingCode) == null)
                {
                    GenerateTagId();
                }
            }
        }

        /// <summary>
        /// A node that is not a ProjectProduct is passed as null. Id changes only when the resolver
        /// succeeds, and it goes through the Id setter, so normalization and OnChanged run.
        /// </summary>
        internal void GenerateTagId()
        {
            if (TagIdResolver.TryCreateTagIdFromTargetTagCode(ProductStructureBase as ProjectProduct, out string lNewTagId))
            {
                Id = lNewTagId;
            }
        }

        /// <summary>
        /// On a LibraryProduct this returns at once without visiting children. A blank code or a
        /// failed lookup clears the format item but keeps the last CodeDescription, which then
        /// becomes editable again. A match swaps the item only if it differs and then re-derives
        /// the description.
        /// </summary>
        public void UpdateTagCodeDescription()
        {
            if (ProductStructureBase is LibraryProduct)
                return;

            if (StringChecks.IsNullOrEmptyText(Code))
            {
                TagCodeFormatItem = null;
            }
            else if (ProjectServiceLocator.FindBestMatchingTagCodeFormatItem(this) is TagCodeFormatItem lTagCodeFormatItem)
            {
                if (TagCodeFormatItem != lTagCodeFormatItem)
                    TagCodeFormatItem = lTagCodeFormatItem;

                RefreshTagCodeDescription();
            }
            else // no TagCodeFormat match
            {
                TagCodeFormatItem = null;
            }

            // go recursive through tree
            foreach (Tag lChildTag in ChildTags)
            {
                // Every descendant tag is re-evaluated, so the recursion depth equals the depth of
                // the subtree.
                lChildTag.UpdateTagCodeDescription();
            }
        }

        /// <summary>
        /// Writes the field without the HasTagCodeFormatMatch guard, which is how
        /// RefreshTagCodeDescription can set the description while an item matches.
        /// </summary>
        private void UpdateCodeDescription(string fValue)
        {
            if (fValue != fCodeDescription)
            {
                SetPropertyValue(nameof(CodeDescription), ref fCodeDescription, fValue);
            }
        }

        /// <summary>
        /// Nothing changes when no item matches. The language comes from the node's root project,
        /// so a node is needed whenever an item is set.
        /// </summary>
        public void RefreshTagCodeDescription()
        {
            if (fTagCodeFormatItem != null)
            {
                var lLanguage = ServiceLocator.Resolve<ILanguageService>().GetProjectLanguage(ProductStructureBase.RootProject);

                UpdateCodeDescription(fTagCodeFormatItem.ApplyTagCodeFormat(Code, lLanguage));
            }
        }

        /// <summary>
        /// A format is created only once, on a ProjectProduct node that has none; later Code or Id
        /// changes do not replace it.
        /// </summary>
        private void UpdateTagStructureFormat()
        {
            if (TagStructureFormat == null && ProductStructureBase is ProjectProduct lProjectProduct)
            {
                TagStructureFormat = ProjectProductImporter.CreateTagStructureFormat(lProjectProduct, Code, Id);
            }
        }

        /// <summary>
        /// Any Id change, including one from GenerateTagId, tries structure-format creation and
        /// asks the root's project structure to recompute allowed sequence numbers on its next use.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {

            if (propertyName == nameof(Id))
            {
                UpdateTagStructureFormat();

                ProductStructureBase?.RootProject?.ProjectStructure?.UpdateAllowedSequenceNumbersOnNextUse();
            }

            base.OnChanged(propertyName, oldValue, newValue);
        }

        #region IConfigurableObject

        /// <summary>
        /// A new list is built on each read.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string> { nameof(Id), nameof(Code), nameof(CodeDescription), nameof(CodeDescriptionExtra) };

        /// <summary>
        /// Library nodes register only for changes, while project and hardware nodes also register
        /// for deletion. A null node falls to the discard arm, because type patterns never match
        /// null, and throws TechnicalException like any other kind.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService fConfigurationChangeRegisterService)
        {
            return ProductStructureBase switch
            {
                LibraryProduct _ => fConfigurationChangeRegisterService.WhenChanged(this),
                ProjectProduct _ or HardwareProduct _ => fConfigurationChangeRegisterService.WhenChangedOrDeleted(this),
                _ => throw new TechnicalException($"{nameof(ProductStructureBase)} is not of type LibraryProduct, ProjectProduct or HardwareProduct. ")
            };
        }

        #endregion


        /// <summary>
        /// Child nodes without a tag are skipped, so the list holds no null entries.
        /// </summary>
        private IList<Tag> GetChildTags() => ProductStructureBase?.GetChildStructures()?.Select(x => x.Tag).Where(x => x != null).ToList() ?? new List<Tag>();
    }
}
