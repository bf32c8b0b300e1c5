/*
 * Pairs a database name with a profile name; both start as null because the empty constructor
 * assigns nothing.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.ClientEntities
{
    public class DatabaseProfileDto
    {
        public DatabaseProfileDto() { }

        public string DatabaseName { get; set; }
        public string ProfileName { get; set; }
    }
}
