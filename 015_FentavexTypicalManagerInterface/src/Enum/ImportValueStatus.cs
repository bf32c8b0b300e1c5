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
        // A cell the validation has no entry for.
        None,
        // A cell the import leaves as it is.
        Ignored,
        UnknownValue = Unknown,
        Ok = OK,
        Wrong = WrongValue,
        Changed = ChangedValue,
        Obsolete = ObsoleteValue,
        UnChanged = UnChangedValue,
        Keep = UnChangedValue,
        New = NewValue,
        Default = None
    }
}
