/*
 * Wraps a text attribute lookup item value as a selectable entry. The base class keeps the
 * selection, configuration-use and allowed flags, and the other properties and methods read from
 * or forward to the wrapped ITextAttributeLookUpItemValue. Unlike the numeric entry, Value is
 * read-only here: it comes from the language text of the linked lookup text item, and assigning it
 * throws. The wrapped value must be set before use, since no member checks it for null.
 */
using System; 
using Fentavex.TypicalManager.Client.Business; 
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject; 
 
namespace Fentavex.TypicalManager.Client.DataTransferObjects 
{ 
    public class SelectableAttributeLookupItemTextValue : SelectableAttributeLookupItemBaseValue, IFentavexGuid 
    { 
        /// <summary>
        /// Defaults to selected, not used as a configuration and allowed, and leaves the wrapped
        /// value null until it is assigned.
        /// </summary>
        public SelectableAttributeLookupItemTextValue() : base(true, false, true) 
        { 
        } 
 
 
        public SelectableAttributeLookupItemTextValue(ITextAttributeLookUpItemValue attributeLookUpItemValue, 
                                                      bool isSelected, 
                                                      bool isUsedAsConfiguration, 
                                                      bool isAllowed) 
            : base(isSelected, isUsedAsConfiguration, isAllowed) 
        { 
            // The flags are handled by the base class, and the wrapped value is stored as given.
            TextAttributeLookUpItemValue = attributeLookUpItemValue; 
        } 
 
        #region ISelectableAttributeLookupItemValue Members 
 
        public ITextAttributeLookUpItemValue TextAttributeLookUpItemValue { get; set; } 
 
        public override object Value 
        { 
            // Reads through two levels, so a wrapped value without an AttributeLookUpTextItem
            // makes this getter throw.
            get { return TextAttributeLookUpItemValue.AttributeLookUpTextItem.LanguageValue; } 
            // Text can't be changed through Value. Any assignment, even of the current text,
            // raises NotSupportedException, while Description stays writable.
            set { throw new NotSupportedException(); } 
        } 
 
        public override bool IsDeleted => TextAttributeLookUpItemValue.IsDeleted; 
 
        public override int SequenceNumber 
        { 
            get { return TextAttributeLookUpItemValue.SequenceNumber; } 
        } 
 
        public override IAttributeLookUpItemValue AttributeLookUpItemValue 
        { 
            get { return TextAttributeLookUpItemValue; } 
            // Stores the CheckCast result in TextAttributeLookUpItemValue, so both properties
            // refer to one object.
            set { TextAttributeLookUpItemValue = value.CheckCast<ITextAttributeLookUpItemValue>(); } 
        } 
 
        public override string Description 
        { 
            get { return TextAttributeLookUpItemValue.Description; } 
            set { TextAttributeLookUpItemValue.Description = value; } 
        } 
 
        public override void Remove() 
        { 
            TextAttributeLookUpItemValue.Remove(); 
        } 
 
        public override string ValidateRemove() 
        { 
            // Uses the wrapped object's delete validation, so it returns the same text as
            // ValidateDelete.
            return TextAttributeLookUpItemValue.ValidateDelete(); 
        } 
        #endregion 
#region IEntityBase Members 
 
        public object EntityKey { get { return TextAttributeLookUpItemValue.EntityKey; } } 
 
        #endregion 
 
 
        #region INotifyPropertyChanged Members 
 
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 
 
        #endregion 
 
        #region IType Members 
 
        public string TypeDisp { get { return TextAttributeLookUpItemValue.TypeDisp; } } 
 
        public string TypeId { get { return TextAttributeLookUpItemValue.TypeId; } } 
 
        public Guid GetGlobalId() 
        { 
            return TextAttributeLookUpItemValue.GetGlobalId(); 
        } 
 
        #endregion 
 
        #region IFentavexBase Members 
 
        public bool IsNew { get { return TextAttributeLookUpItemValue.IsNew; } } 
 
        public void ValidateMembers() 
        { 
            TextAttributeLookUpItemValue.ValidateMembers(); 
        } 
 
        public string GetValidationTextOnSave() 
        { 
            return TextAttributeLookUpItemValue.GetValidationTextOnSave(); 
        } 
 
        public string ValidateDelete() 
        { 
            return TextAttributeLookUpItemValue.ValidateDelete(); 
        } 
 
        public void SetChanged(string propertyName) 
        { 
            // Forwards the property name so change tracking stays on the wrapped object.
            TextAttributeLookUpItemValue.SetChanged(propertyName); 
        } 
 
        public override Guid GlobalId 
        { 
            get { return TextAttributeLookUpItemValue.GlobalId; } 
        } 
 
        #endregion 
    } 
} 
