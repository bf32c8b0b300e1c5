/*
 * Carries the target type for level creation; handlers can set the new level, whether it enters
 * edit mode, and a required column field name.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    public class CreateLevelEventArgs : EventArgs
    {
        public CreateLevelEventArgs(IType target)
        {
            Target = target;
        }

        public IType Target { get; }
        public IType NewLevel { get; set; }
        public bool SetInEditMode { get; set; }
        public string RequiredColumnFieldName { get; set; }
    }
}
