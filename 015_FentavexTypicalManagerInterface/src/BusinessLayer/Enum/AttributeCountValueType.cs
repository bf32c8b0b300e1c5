namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Attribute count values keep numbers 0 to 7 and IO channel count values start at 8; stored
    /// numbers must not be renumbered.
    /// </summary>
    public enum AttributeCountValueType
    {
        None = 0,
        //Attribute count
        Index = 1,
        Sum = 2,
        IndexAndSum = 3,
        IsFirst = 4,
        IsLast = 5,
        IsEven = 6,
        IsOdd = 7,

        //IO channel count
        IndexOfFirstIOChannel = 8,
        IndexOfLastIOChannel = 9,
        SumOfIOChannels = 10,

        // The names the attribute definition screen uses for the three IO channel counts.
        BeeFinityIOChannel = IndexOfFirstIOChannel,
        BeeInstHardwareStructureIOChannel = IndexOfLastIOChannel,
        CDPiscina1000HardwareStructureIOChannel = SumOfIOChannels,
        // The attribute definition helpers' names for the same values.
        ValueIndex = Index, ValueSum = Sum, ValueIndexSum = IndexAndSum, ValueIsFirst = IsFirst, ValueIsLast = IsLast,
        ValueIsEven = IsEven, ValueIsOdd = IsOdd, ValueIOFirst = IndexOfFirstIOChannel, ValueIOLast = IndexOfLastIOChannel,
        ValueIOSum = SumOfIOChannels,
    }
}
