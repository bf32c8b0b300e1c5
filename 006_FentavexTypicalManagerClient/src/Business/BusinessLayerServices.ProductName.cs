namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The product names of the product name screen.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private ILibraryProductService fProductName;

        public ILibraryProductService ProductName
        {
            get { return this.fProductName ?? (this.fProductName = ServiceLocator.Get<ILibraryProductService>()); }
        }
    }
}
