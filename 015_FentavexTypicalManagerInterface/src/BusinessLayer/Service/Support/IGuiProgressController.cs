/*
 * Lets the GUI follow and cancel a running action. Progress arrives as GuiActionProgress through
 * OnUpdate, which is a settable delegate rather than an event. ClearEvents sits beside it.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support
{
    public interface IGuiProgressController
    {
        void CancelAction();
        EventHandler<GuiActionProgress> OnUpdate { get; set; }
        void ClearEvents();
    }
}
