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
        // A cell the import leaves as it is; a value (empty or replacing another) the import writes.
        NotEditable,
        OkEmpty,
        // A cell the validation has no entry for.
        None,
        UnknownValue = Unknown,
        Ignored = NotEditable,
        Wrong = WrongValue,
        Changed = ChangedValue,
        Obsolete = ObsoleteValue,
        UnChanged = UnChangedValue,
        Keep = UnChangedValue,
        New = NewValue,
        Default = None,
        // The article import's names: a value to write, a valid key with nothing to change, a rejected value.
        Ok = OK,
        OkNoChange = UnChangedValue,
        Error = WrongValue,
        // The value-set import's names: a cell as in the store, a changed cell, a cell the attribute cannot take, a new row.
        InFile = UnChangedValue,
        Dirty = ChangedValue,
        WrongFormat = WrongValue,
        NotInDB = NewValue
    }
}
