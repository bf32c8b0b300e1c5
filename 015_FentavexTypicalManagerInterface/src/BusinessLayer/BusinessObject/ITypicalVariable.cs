/*
 * Variable of a typical: a name and a default, a settable suffix and variable type, the owning
 * typical and a sequence number setter.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITypicalVariable : IFentavexOid
    {
        string Name { get; }
        string Default { get; }
        string SufFix { get; set; }
        VariableTypes Type { get; set; }
        ITypicalBase TypicalBase { get; }

        void SetSequenceNumber(int sequenceNumber);
    }
}
