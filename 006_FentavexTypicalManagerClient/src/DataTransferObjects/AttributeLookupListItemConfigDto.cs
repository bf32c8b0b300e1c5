/*
 * Wraps a lookup list item so a list can mark it as recommended while the wrapper still acts as
 * the item itself. Almost every interface member forwards to the wrapped item, including the
 * PropertyChanged event. Only DisplayText differs: it takes the text of text or numeric lookup
 * values and puts a star in front when IsRecommended is true.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public sealed class AttributeLookupListItemConfigDto : ILookUpListItem
    {
        /// <summary>
        /// lookUpListItem must not be null, because every forwarding member dereferences it on
        /// first use.
        /// </summary>
        public AttributeLookupListItemConfigDto(ILookUpListItem lookUpListItem, bool isRecommended)
        {
            LookUpListItem = lookUpListItem;
            IsRecommended = isRecommended;
        }

        public ILookUpListItem LookUpListItem { get; }

        public bool IsRecommended { get; }

        /// <summary>
        /// Reads the text through the concrete lookup value type; items that are neither text nor
        /// numeric values give an empty string rather than their Text.
        /// </summary>
        private string GetText()
        {
            switch (LookUpListItem)
            {
                case ITextAttributeLookUpItemValue text:
                    return text.Text;
                case INumericAttributeLookUpItemValue numeric:
                    return numeric.Text;
                default:
                    return string.Empty;
            }
        }

        #region IEntityBase
        public object EntityKey => LookUpListItem.EntityKey;

        /// <summary>
        /// Handlers attach straight to the wrapped item's event, so that item raises it and this
        /// wrapper never raises it itself.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => LookUpListItem.PropertyChanged += value;
            remove => LookUpListItem.PropertyChanged -= value;
        }
        #endregion

        #region IType
        public string TypeDisp => LookUpListItem.TypeDisp;

        public string TypeId => LookUpListItem.TypeId;

        public Guid GetGlobalId()
        {
            return LookUpListItem.GetGlobalId();
        }
        #endregion

        #region IFentavexBase
        public bool IsNew => LookUpListItem.IsNew;

        public void ValidateMembers()
        {
            LookUpListItem.ValidateMembers();
        }

        public string GetValidationTextOnSave()
        {
            return LookUpListItem.GetValidationTextOnSave();
        }

        public string ValidateDelete()
        {
            return LookUpListItem.ValidateDelete();
        }

        public void SetChanged(string propertyName)
        {
            LookUpListItem.SetChanged(propertyName);
        }
        #endregion

        #region ILookUpListItemBase
        public Guid OwnerDefinitionId => LookUpListItem.OwnerDefinitionId;

        /// <summary>
        /// Example: a recommended text item with Text "Red" shows "★ Red" and an unrecommended one
        /// shows "Red"; Text itself is forwarded unchanged.
        /// </summary>
        public string DisplayText => IsRecommended ? $"★ {GetText()}" : GetText();

        public string Text => LookUpListItem.Text;

        public string Description => LookUpListItem.Description;

        public string GetValueAsText()
        {
            return LookUpListItem.GetValueAsText();
        }

        public double GetValueAsNumber()
        {
            return LookUpListItem.GetValueAsNumber();
        }
        #endregion

        #region ILinkedOwner
        public Guid DefinitionId => LookUpListItem.DefinitionId;
        #endregion

        #region IReferable
        public Guid GlobalId => LookUpListItem.GlobalId;

        public string DisplayString => LookUpListItem.DisplayString;
        #endregion

        #region ILookUpListItem
        public ILibrary CompanyStandard => LookUpListItem.CompanyStandard;

        /// <summary>
        /// Explicit implementation, so IsInUse can be reached only through an ILookUpListItem
        /// reference.
        /// </summary>
        bool ILookUpListItem.IsInUse()
        {
            return LookUpListItem.IsInUse();
        }

        public string GetValueAsText(ILanguage language)
        {
            return LookUpListItem.GetValueAsText(language);
        }
        #endregion

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // string.Concat with one object returns that object's ToString, or an empty string
            // when the wrapped item is null.
            return string.Concat(LookUpListItem);
        }
    }
}
