/*
 * Carries a panel along with a name and a description; all three are read-only once the args are
 * constructed.
 */
using BusinessObject = Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    public class CopyPanelEventArgs : EventArgs
    {
        public CopyPanelEventArgs(BusinessObject.Panel panel, string name, string description)
        {
            Panel = panel;
            Name = name;
            Description = description;
        }

        public BusinessObject.Panel Panel { get; }
        public string Name { get; }
        public string Description { get; }
    }
}
