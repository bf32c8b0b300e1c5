/*
 * Groups the enums that classify application settings: project-setting functions, system-option
 * functions, main groups and manufacturers. Each enum starts with None at 0, which is the default
 * of an unset field. Every value is implicit, so inserting a member shifts all later values, and
 * anything that stores these values as integers would then read them wrongly.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    public static class ApplicationSettingGroups
    {
        public enum ProjectSettingFunctions
        {
            None,
            General,
            Electrical,
            /// <summary>
            /// Electrical sub-kinds follow the pattern Electrical_ plus a tool name, placed
            /// directly after Electrical.
            /// </summary>
            Electrical_EplanP8EecOne,
            Electrical_AutoCAD,
            Electrical_ElectricalDesigner,
            Electrical_SeeElectrical,
            Electrical_EplanCogineerEBuild,
            Logical,
            Scada,
        }

        public enum SystemOptionFunctions
        {
            None,
            User,
            System,
            CompanyStandard,
            Project,
        }

        public enum SystemOptionMainGroups
        {
            None,
            General,
            Report,
            Document,
            Logical,
            Scada,
            Electrical,
            Article,
        }

        public enum SystemOptionManufacturers
        {
            None,
            EplanP8EecOne,
            EplanCogineereBuild,
            AutoCAD,
            SeeElectrical,
            Schneider_Electric,
            Siemens,
            Phoenix,
            Rockwell,
            Omron,
        }
    }
}
