/*
 * Event argument types for diagram connect, drop and link operations on product configuration view
 * elements. Each type carries the elements or business objects involved, and the types that ask
 * for a decision also carry a flag for the handler to set. All members except those flags are
 * fixed at construction.
 */
using System;
using System.Collections.Generic;
using DevExpress.Diagram.Core;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    public class DiagramItemsEventArgs: EventArgs
    {
        public DiagramItemsEventArgs(IEnumerable<IProductConfigurationViewElement> sourceElements, IProductConfigurationViewElement targetElement)
        {
            SourceElements = sourceElements;
            TargetElement = targetElement;
        }

        public IEnumerable<IProductConfigurationViewElement> SourceElements { get; }
        public IProductConfigurationViewElement TargetElement { get; }
    }

    /// <summary>
    /// AcceptDiagramItems starts false, so the connection counts as refused unless a handler sets
    /// it to true.
    /// </summary>
    public class AcceptConnectDiagramItemsEventArgs: DiagramItemsEventArgs
    {
        public AcceptConnectDiagramItemsEventArgs(IEnumerable<IProductConfigurationViewElement> sourceElements, IProductConfigurationViewElement targetElement) : base(sourceElements, targetElement) { }
        public bool AcceptDiagramItems { get; set; }
    }

    public class AcceptSourceEventArgs : EventArgs
    {
        public AcceptSourceEventArgs(IProductConfigurationViewElement target, IReadOnlyCollection<IFentavexBase> sources, IDiagramItem hitItem)
        {
            Target = target;
            Sources = sources;
            HitItem = hitItem;
        }

        /// <summary>
        /// Starts false; a handler must set it to true to accept the sources dropped on Target at
        /// HitItem.
        /// </summary>
        public bool AcceptSources { get; set; }

        public IProductConfigurationViewElement Target { get; }
        public IReadOnlyCollection<IFentavexBase> Sources { get; }
        public IDiagramItem HitItem { get; }
    }

    public class LinkSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike AcceptSourceEventArgs, this type carries several targets and no decision flag, so
        /// handlers only receive the link data.
        /// </summary>
        public LinkSourceEventArgs(IReadOnlyCollection<IProductConfigurationViewElement> targets, IReadOnlyCollection<IFentavexBase> sources, IDiagramItem hitItem)
        {
            Targets = targets;
            Sources = sources;
            HitItem = hitItem;
        }
        public IReadOnlyCollection<IProductConfigurationViewElement> Targets { get; }
        public IReadOnlyCollection<IFentavexBase> Sources { get; }
        public IDiagramItem HitItem { get; }
    }
}
