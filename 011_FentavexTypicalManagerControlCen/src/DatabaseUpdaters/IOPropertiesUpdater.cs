/*
 * Copies each IO module library's Group and SubGroup values onto every project derivative of that
 * library, writing the fGroup and fSubGroup members by reflection-style member info and marking
 * each one changed by name. No commit is issued here.
 */
using MoreLinq;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    internal class IOPropertiesUpdater
    {
        public IOPropertiesUpdater()
        {
        }

        internal void UpdateIOProperties()
        {
            foreach (IIoModuleLibrary ioBase in ServiceLocator.GetService<IIoUnitFactory>().GetIoModuleLibraries())
            {
                var ioClassInfo = ioBase.ClassInfo;
                // Both member lookups happen once per library and are reused for all its
                // derivatives.
                var fGroupInfo = ioClassInfo.GetMember("fGroup");
                var fSubGroupInfo = ioClassInfo.GetMember("fSubGroup");


                foreach (var ioInstance in ioBase.GetProjectDerivatives())
                {
                    fGroupInfo.SetValue(ioInstance, ioBase.Group);
                    // Each SetValue is followed by SetChanged with that member's name, so both
                    // written fields are flagged on the instance.
                    ioInstance.SetChanged(fGroupInfo.Name);
                    fSubGroupInfo.SetValue(ioInstance, ioBase.SubGroup);
                    ioInstance.SetChanged(fSubGroupInfo.Name);
                }
            }
        }
    }
}
