/*
 * Carries a sequence of panel names as a MessageBase-derived object and hands the same sequence
 * back unchanged, without copying or enumerating it.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    public class PanelNameProvider : MessageBase
    {
        private readonly IEnumerable<string> _panelNames;

        public PanelNameProvider(IEnumerable<string> panelNames)
        {
            _panelNames = panelNames;
        }

        public IEnumerable<string> PanelNames
            => _panelNames;
    }
}
