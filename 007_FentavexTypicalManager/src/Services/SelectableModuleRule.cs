/*
 * Selectable module links always use flat mode without sequencing; reading either label throws
 * NotSupportedException, so callers must not ask for one.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal class SelectableModuleRule : LinkStrategyBase
    {
        public override bool SequenceEnabled => false;
        protected override bool IsFlatMode => true;
        protected override string CategoryLabel => throw new NotSupportedException();
        protected override string TypeLabel => throw new NotSupportedException();
    }
}
