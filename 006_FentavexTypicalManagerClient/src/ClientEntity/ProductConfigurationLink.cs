using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    /// <summary>
    ///     Link auf eine <see cref="IProductConfigurationViewElement" />.
    /// </summary>
    public class ProductConfigurationLink : IProductConfigurationLink
    {
        /// <summary>
        ///     Initialistert eine einen solchen <see cref="ProductConfigurationLink" />.
        /// </summary>
        /// <param name="from">Startknoten, von welchem ausgegangen wird.</param>
        /// <param name="to">Zielknoten, zu welchem geleitet wird.</param>
        public ProductConfigurationLink(IProductConfigurationViewElement from, IProductConfigurationViewElement to)
        {
            // AddConnection passes the parent as From and the child as To. The link holds the
            // element references themselves.
            From = from;
            To = to;
        }

        /// <summary>
        ///     Gibt den Startknoten zurück, von welchem ausgegangen wird.
        /// </summary>
        public IProductConfigurationViewElement From { get; }

        /// <summary>
        ///     Gibt den Zielknoten zurück, zu welchem geleitet wird.
        /// </summary>
        public IProductConfigurationViewElement To { get; }
    }
}
