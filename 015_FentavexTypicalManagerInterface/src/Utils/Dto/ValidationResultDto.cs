/*
 * Validation results that always report themselves as critical. The three constructors all reduce
 * to one message. Create turns an empty check result into null, and the two subclasses add nothing
 * but their type.
 */
using System;

namespace Fentavex.TypicalManager.Interface.Utils.Dto
{
    /// <summary>
    /// A blocking validation message; Create gives null for an empty message, meaning valid.
    /// </summary>
    public class ValidationResultDto : IValidationResult
    {
        public ValidationResultDto(string message)
        {
            Message = message;
        }

        /// <summary>
        /// string.Format throws FormatException when the format refers to more arguments than are
        /// given, e.g. "{1}" with only one argument.
        /// </summary>
        public ValidationResultDto(string format, params object[] args)
            : this(string.Format(format, args))
        {
        }

        public ValidationResultDto(Exception exception)
            : this(exception.Message)
        {
        }

        public string Message { get; }
        public bool IsCritical => true;

        public static ValidationResultDto Create(string message)
        {
            return string.IsNullOrEmpty(message) ? null : new ValidationResultDto(message);
        }
    }

    public class ValidationStatusDto : ValidationResultDto
    {
        public ValidationStatusDto(string message) : base(message)
        {
        }
    }

    public class ValidationResultWithDetailsDto : ValidationResultDto
    {
        public ValidationResultWithDetailsDto(string message) : base(message)
        {
        }
    }
}
