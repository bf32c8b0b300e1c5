using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal partial class AttributeLookUpStrategy : ManyToManyLinker<AttributeLookUp, AttributeLookUpItemValueBase>
    {
    }
}
