/*
 * Row data for one typical variable: Name and Default are read from the wrapped ITypicalVariable
 * on every access, while typical name, module name, status and match attribute are the strings
 * passed to the constructor.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
    {
    public class TypicalVariableDto
        {
        public TypicalVariableDto(ITypicalVariable typicalVariable, string typicalName, string moduleName, string status, string matchAttribute)
            {
            TypicalVariable = typicalVariable;
            TypicalName = typicalName;
            ModuleName = moduleName;
            Status = status;
            MatchAttribute = matchAttribute;
            }

        /// <summary>
        /// The constructor accepts a null typicalVariable, but then reading Name or Default throws.
        /// </summary>
        public string Name => TypicalVariable.Name;
        public string Default => TypicalVariable.Default;
        public string ModuleName { get; }
        public string TypicalName { get; }
        public string Status { get; }
        public string MatchAttribute { get; }

        private ITypicalVariable TypicalVariable { get; }
        }
    }
