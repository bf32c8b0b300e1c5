namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The encodings, by code page, in which a software typical's text file can be read.
    /// </summary>
    public enum EncodingCodePages
    {
        Ascii = 20127,
        Windows1252 = 1252,
        Utf8 = 65001,
        Unicode = 1200
    }
}
