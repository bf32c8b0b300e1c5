/*
 * Describes a dragged payload: the raw source object, its display text, and its items, held either
 * as business objects or as data-transfer objects.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Interface for a drag object
    /// </summary>
    public interface IDragObject
    {
		object Source { get; }
		string DraggedText { get; }
        bool IsXpoSource {get;}    	    
        List<IFentavexBase> XpoDataSource {get;}
        List<IDtoDataSource> DtoDataSource { get; }
    }
}
