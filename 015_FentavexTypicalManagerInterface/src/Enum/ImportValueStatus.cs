namespace Fentavex.TypicalManager.Interface.Enum
{
    /// <summary>
    /// Result of comparing one imported cell with existing data; values are implicit and order
    /// dependent.
    /// </summary>
    public enum ImportValueStatus
    {
        OK,
        WrongValue,
        ChangedValue,
        UnChangedValue,
        Unknown,
        ObsoleteValue,
        NewValue,
        UnknownValue = Unknown,
        // A cell the validation has no entry for.
        None,
        Wrong = WrongValue,
        Changed = ChangedValue,
        Obsolete = ObsoleteValue,
        UnChanged = UnChangedValue,
        Keep = UnChangedValue,
        New = NewValue,
        Default = None,
        // The value-set import's names: a cell as in the store, a changed cell, a cell the attribute cannot take, a new row.
        InFile = UnChangedValue,
        Dirty = ChangedValue,
        WrongFormat = WrongValue,
        NotInDB = NewValue
    }
}
