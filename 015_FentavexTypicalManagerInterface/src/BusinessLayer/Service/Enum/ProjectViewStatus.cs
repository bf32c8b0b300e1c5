namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum
{
    /// <summary>
    /// Tells whether a project view is current, missing, or needs a reload.
    /// </summary>
    public enum ProjectViewStatus
    {
        Valid,
        Absent,
        Reload,
        // The names the client's menu uses for the same states.
        Ok = Valid,
        Changed = Reload,
        Invalid = Absent
    }
}
