/*
 * Callback given the next form's Type and an IFentavexBase, with no sender.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void NextFormHandler(
        Type nextForm,
        IFentavexBase e);
}
