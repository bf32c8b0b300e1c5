namespace Fentavex.TypicalManager.Services
{
    /// <summary>Counts of modules and I/O points of a scope.</summary>
    public interface SimpleCountHelper : IAttributeCountFormatter
    {
    }

    /// <summary>Counts of the hardware structure, which depend on the scope.</summary>
    public interface ScopedCountHelper : IAttributeCountFormatter
    {
    }

    /// <summary>Counts of the products of a project structure.</summary>
    public interface IProjectOperations : IAttributeCountFormatter
    {
    }

    /// <summary>Counts over the active project.</summary>
    public interface IProjectIoOperations : IAttributeCountFormatter
    {
    }
}
