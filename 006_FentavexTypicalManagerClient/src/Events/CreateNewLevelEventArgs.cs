/*
 * Extends the level creation arguments with a read-only insert position alongside the target,
 * which the base constructor stores.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Events
{
    public class CreateNewLevelEventArgs : CreateLevelEventArgs
    {
        public CreateNewLevelEventArgs(IType target, InsertPosition insertPosition)
            : base(target)
        {
            InsertPosition = insertPosition;
        }

        public InsertPosition InsertPosition { get; }
    }
}
