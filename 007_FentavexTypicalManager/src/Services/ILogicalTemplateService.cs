namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The service name under which the kernel hands out one template or template-type linker; callers use no
    /// member beyond the linker's own interfaces.
    /// </summary>
    internal interface ILogicalTemplateService
    {
    }
}
