namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Holds one typical and the variable names used to resolve its variables.
    /// </summary>
    internal sealed class TypicalSelectionState : ITypicalVariableResolver
    {
        private TypicalBase typical;
        private List<string> variableNames;
    }
}
