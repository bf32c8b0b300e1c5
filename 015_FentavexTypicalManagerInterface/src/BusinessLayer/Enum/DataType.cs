namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Default, UnKnown and NotSupported follow the three real content kinds, numbered 3 to 5.
    /// </summary>
    public enum DataType
    {
        Text = 0,
        Document = 1,
        CADImage = 2,

        Default = 3,
        UnKnown = 4,
        NotSupported = 5,
        // A configurator typical, which has no drawing file of its own.
        Eddm = 6,

        Unknown = UnKnown,
        Electrical = CADImage,
        Typical = CADImage,
        Image = CADImage,
        Dxf = CADImage,
        // The configurator typical's case: no drawing file to show.
        Png = Eddm,
        // The module and template screens' names: a software typical's text file, a document or
        // electrical typical's image, no typical.
        ASCII = Text, None = Text, Other = Text,
        General = Document, LocalFileTypicalImage = Document, LocalFile = Document,
        NoImage = CADImage,
        NoData = UnKnown
    }
}
