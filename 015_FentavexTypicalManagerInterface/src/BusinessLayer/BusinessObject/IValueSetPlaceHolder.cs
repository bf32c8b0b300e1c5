/*
 * Placeholder type tying a value set to a product, with name, configurations and description
 * strings.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSetPlaceHolder : IType
    {
        string Name { get; }
        string Configurations { get; }
        string Description { get; }

        IValueSet ValueSet { get; }
        IProduct Product { get; }
    }
}
