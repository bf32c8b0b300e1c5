namespace Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails
{
    /// <summary>
    /// The controller of a project or hardware product's detail tree and grid; its callers hold the class itself.
    /// </summary>
    internal interface IInstanceProductDetailsController
    {
    }
}
