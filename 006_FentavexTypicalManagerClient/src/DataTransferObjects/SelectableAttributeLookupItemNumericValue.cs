/*
 * Wraps a numeric attribute lookup item value so it can be offered as a selectable entry. The base
 * class receives the selection, configuration-use and allowed flags. The other properties and
 * methods read from or forward to the wrapped INumericAttributeLookUpItemValue, which holds the
 * value, description, sequence, deletion state and validation, so edits made here land directly on
 * it. The wrapped value must be assigned, through the constructor or either value property, before
 * any of those members is used, because none of them checks it for null.
 */
using System; 
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject; 
 
namespace Fentavex.TypicalManager.Client.DataTransferObjects 
{ 
    public class SelectableAttributeLookupItemNumericValue : SelectableAttributeLookupItemBaseValue, IFentavexGuid 
    { 
        /// <summary>
        /// Starts selected, not used as a configuration and allowed, with no wrapped value.
        /// NumericAttributeLookUpItemValue must be set afterwards, or each delegating member throws
        /// a NullReferenceException.
        /// </summary>
        public SelectableAttributeLookupItemNumericValue() 
            : base(true, false, true) 
        { 
        } 
 
        /// <summary>
        /// The three flags go to the base class unchanged, and the wrapped value is stored as
        /// given, null included.
        /// </summary>
        public SelectableAttributeLookupItemNumericValue(INumericAttributeLookUpItemValue numericAttributeLookUpItemValue, 
                                                         bool isSelected, 
                                                         bool isUsedAsConfiguration, 
                                                         bool isAllowed) : base(isSelected, 
                                                                                isUsedAsConfiguration, 
                                                                                isAllowed) 
        { 
            NumericAttributeLookUpItemValue = numericAttributeLookUpItemValue; 
        } 
 
        #region ISelectableAttributeLookupItemValue Members 
 
        /// <summary>
        /// Backing object for all entity data. The AttributeLookUpItemValue property reads and
        /// writes this same reference.
        /// </summary>
        public INumericAttributeLookUpItemValue NumericAttributeLookUpItemValue { get; set; } 
 
        public override object Value 
        { 
            // Returns the wrapped object's number as it is currently stored.
            get { return NumericAttributeLookUpItemValue.Value; } 
            set 
            { 
                double doubleValue; 
                // Text that is no number, such as "abc", leaves the stored number as it is, while
                // "2.5" stores 2.5. Parsing follows the current culture. A null value throws on
                // ToString before parsing.
                // Writes only when the number differs, so assigning the number already stored
                // leaves the wrapped value untouched.
                if (Double.TryParse(value.ToString(), out doubleValue) && !NumericAttributeLookUpItemValue.Value.Equals(doubleValue)) 
                { 
                    NumericAttributeLookUpItemValue.Value = doubleValue; 
                } 
            } 
        } 
 
 
        public override int SequenceNumber 
        { 
            get { return NumericAttributeLookUpItemValue.SequenceNumber; } 
        } 
 
        public override IAttributeLookUpItemValue AttributeLookUpItemValue 
        { 
            get { return NumericAttributeLookUpItemValue; } 
            // An assignment through the base-typed property passes through CheckCast and ends up
            // in NumericAttributeLookUpItemValue, so both properties keep referring to one object.
            set { NumericAttributeLookUpItemValue = value.CheckCast<INumericAttributeLookUpItemValue>(); } 
        } 
 
        public override string Description 
        { 
            get { return NumericAttributeLookUpItemValue.Description; } 
            set { NumericAttributeLookUpItemValue.Description = value; } 
        } 
        /// <summary>
        /// Deletion state is read from the wrapped object on each access rather than kept here.
        /// </summary>
        public override bool IsDeleted => NumericAttributeLookUpItemValue.IsDeleted; 
 
        public override void Remove() 
        { 
            NumericAttributeLookUpItemValue.Remove(); 
        } 
        public override string ValidateRemove() 
        { 
            // Removal is checked with the wrapped object's delete validation, so ValidateRemove
            // and ValidateDelete return the same text.
            return NumericAttributeLookUpItemValue.ValidateDelete(); 
        } 
        #endregion 
#region IEntityBase Members 
 
        public object EntityKey { get { return NumericAttributeLookUpItemValue.EntityKey; } } 
 
        #endregion 
 
 
        #region INotifyPropertyChanged Members 
 
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 
 
        #endregion 
 
        #region IType Members 
 
        public string TypeDisp { get { return NumericAttributeLookUpItemValue.TypeDisp; } } 
 
        public string TypeId { get { return NumericAttributeLookUpItemValue.TypeId; } } 
 
        public Guid GetGlobalId() 
        { 
            return NumericAttributeLookUpItemValue.GetGlobalId(); 
        } 
 
        #endregion 
 
        #region IFentavexBase Members 
 
        public bool IsNew { get { return NumericAttributeLookUpItemValue.IsNew; } } 
 
        public void ValidateMembers() 
        { 
            NumericAttributeLookUpItemValue.ValidateMembers(); 
        } 
 
        public string GetValidationTextOnSave() 
        { 
            return NumericAttributeLookUpItemValue.GetValidationTextOnSave(); 
        } 
 
        public string ValidateDelete() 
        { 
            return NumericAttributeLookUpItemValue.ValidateDelete(); 
        } 
 
        public void SetChanged(string propertyName) 
        { 
            // Change tracking is kept on the wrapped object, and the name passed here is handed on
            // as is.
            NumericAttributeLookUpItemValue.SetChanged(propertyName); 
        } 
 
        public override Guid GlobalId 
        { 
            // Identity comes from the wrapped object, matching what GetGlobalId returns.
            get { return NumericAttributeLookUpItemValue.GlobalId; } 
        } 
 
        #endregion 
    } 
} 
