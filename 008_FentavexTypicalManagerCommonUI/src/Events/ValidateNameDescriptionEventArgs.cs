using System.ComponentModel;
namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Event data for validating a name and description. As a cancel event, it lets handlers reject
    /// the values.
    /// </summary>
    public class ValidateNameDescriptionEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Stores the values to be validated.
        /// </summary>
        public ValidateNameDescriptionEventArgs(string name, string description)
        {
            // Name and description are set only here, from the constructor arguments.
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }

        /// <summary>
        /// What is wrong with the values; empty when they are valid.
        /// </summary>
        public string Message { get; set; }
    }
}
