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
        // A cell the import leaves as it is; a value (empty or replacing another) the import writes.
        NotEditable,
        OkEmpty,
        // A cell the validation has no entry for.
        None,
        // The value-set import's new row, which its merge leaves out.
        NotInDB,
        UnknownValue = Unknown,
        // Other names of the statuses above: a new value is one the import writes, a cell it ignores is unchanged.
        NewValue = OK,
        Ignored = UnChangedValue,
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
        // The value-set import's names: a cell as in the store, a changed cell, a cell the attribute cannot take.
        InFile = UnChangedValue,
        Dirty = ChangedValue,
        WrongFormat = WrongValue
    }
}
