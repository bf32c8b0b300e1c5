/*
 * Immutable ITeamActivityResult holding a message and a status, both fixed at construction.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;

namespace Fentavex.TypicalManager.Services;

public class TeamActivityError : ITeamActivityResult
{
    private readonly TeamActivityStatus _status;

    private readonly String _message;

    /// <summary>
    /// Status defaults to None when omitted; message is stored as given, null included.
    /// </summary>
    public TeamActivityError(String message, TeamActivityStatus status = TeamActivityStatus.None)
    {
        _message = message;
        _status = status;
    }

    #region Public - Properties - Getter (1)

    public TeamActivityStatus Status => _status;

    public string Message => _message;

    #endregion
}
