using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The stored objects dragged from a grid or tree, with the control they come from.
    /// </summary>
    public class DragObject : IDragObject
    {
        public DragObject(object source, List<IFentavexBase> selection)
        {
            Source = source;
            XpoDataSource = selection;
        }

        public object Source { get; }

        public string DraggedText => null;

        public bool IsXpoSource => true;

        public List<IFentavexBase> XpoDataSource { get; }

        public List<IDtoDataSource> DtoDataSource { get; } = new List<IDtoDataSource>();
    }
}
