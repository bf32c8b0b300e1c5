using System;
using System.Runtime.Serialization;

namespace Fentavex.TypicalManager.Utils.Exceptions;

/// <summary>
/// Exception for all fails at DB level whatsoever, eg. integrity constraint violation, unexpected data type and so on.
/// All fails at REST service call are also technical exceptions, as they indicate problems in infrastructure.
/// </summary>
[Serializable]
public class TechnicalException : Exception
{
    #region Public Constructors

    public TechnicalException() { }

    public TechnicalException(string message) : base(message) { }

    /// <summary>
    /// A single bool or Exception argument binds to the more specific overloads, not here. Literal
    /// braces in message must be doubled, or String.Format throws FormatException.
    /// </summary>
    public TechnicalException(string message, params object[] args) : base(String.Format(message, args)) { }

    protected TechnicalException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
        // GetBoolean throws if the key is absent, so it must match what GetObjectData writes.
        RollbackAction = info.GetBoolean(nameof(RollbackAction));
    }

    public TechnicalException(string message, Exception innerException) : base(message, innerException) { }

    public TechnicalException(string message, bool rollbackAction) : base(message)
    {
        RollbackAction = rollbackAction;
    }

    #endregion Public Constructors

    #region Properties

    /// <summary>
    /// Stays false unless set here or through the rollbackAction constructor.
    /// </summary>
    public bool RollbackAction { get; set; }

    #endregion Properties

    #region Public Methods

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        var baseInfo = info ?? throw new ArgumentNullException(nameof(info));

        baseInfo.AddValue(nameof(RollbackAction), RollbackAction);

        base.GetObjectData(info, context);
    }

    #endregion Public Methods
}
