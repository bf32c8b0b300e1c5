/*
 * Defines an exception for functional failures that can carry an optional AttributeName and
 * ClassName. The public constructor can join a detail text onto the message, and GetObjectData and
 * the protected constructor write and read the two properties under matching keys, so they survive
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Fentavex.TypicalManager.Utils.Exceptions;

/// <summary>
/// Exception for all functional fails - input de- or serialization fails, 
/// uri parsing issues, wrong parameter set, file not found and so on...
/// </summary>
[Serializable]
public class FunctionalException : Exception
{
    #region Public Constructors

    public FunctionalException(string message, string messageDetails = null) : base(ComposeErrorString(message, messageDetails)) { }

    protected FunctionalException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
        // The keys are the property names, exactly as GetObjectData stores them.
        AttributeName = info.GetString(nameof(AttributeName));
        ClassName = info.GetString(nameof(ClassName));
    }

    public FunctionalException(string message, Exception innerException) : base(message, innerException) { }

    #endregion Public Constructors

    #region Properties

    public string AttributeName { get; set; }

    public string ClassName { get; set; }

    #endregion Properties

    #region Public Methods

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // A null info is rejected before either value is added.
        var baseInfo = info ?? throw new ArgumentNullException(nameof(info));

        baseInfo.AddValue(nameof(AttributeName), AttributeName);
        baseInfo.AddValue(nameof(ClassName), ClassName);

        base.GetObjectData(info, context);
    }

    private static string ComposeErrorString(string message, string messageDetails) =>
        string.IsNullOrEmpty(messageDetails) ? message : $"{message}{Environment.NewLine}{messageDetails}";

    #endregion Public Methods
}
