namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A symbolic with one of its text items, kept together while their translated values are flattened.
    /// </summary>
    internal sealed class IoSymbolicTextPair<TIoSymbolic, TIoTextItem>
    {
        public readonly TIoSymbolic ioSymbolic;
        public readonly TIoTextItem ioTextItem;

        public IoSymbolicTextPair(TIoSymbolic ioSymbolic, TIoTextItem ioTextItem)
        {
            this.ioSymbolic = ioSymbolic;
            this.ioTextItem = ioTextItem;
        }
    }
}
