/*
 * Declares a product structure entry with a structure code, a settable product name and extra
 * name, path forms of these names, a tag, and its root project.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProductStructureBase : IFentavexOid, IType, ISequenceNumber, ILinkedOwner, IProductRelatable
    {
        string StructureCode { get; set; }

        IProductName ProductName { get; set; }
        /// <summary>
        /// Sits beside the ProductName property and returns the name as a string, not as the
        /// IProductName object.
        /// </summary>
        string GetProductName();

        string ProductNameAsPath { get; }

        string ProductNameExtra { get; set; }

        string ProductNameExtraAsPath { get; }

        string ProductFullName { get; }
        string ProductFullNameAsPath { get; }

        string StructureId { get; }
        ITag Tag { get; }

        IProject RootProject { get; }
    }
}
