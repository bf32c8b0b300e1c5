/*
 * Checks how validation results are built from messages. Create returns null for a null or empty
 * message, and otherwise a critical result carrying that message. The constructor fills format
 * placeholders from its extra arguments, so "Cannot reach {0}" with "S1" becomes "Cannot reach
 * S1".
 */
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Xunit;

namespace TypicalManager.UnitTesting.Interface
{
    public class ValidationResultDtoTests
    {
        [Fact]
        public void AnEmptyMessageIsNoResultAndAnyOtherIsACriticalOne()
        {
            Assert.Null(ValidationResultDto.Create(null));
            Assert.Null(ValidationResultDto.Create(string.Empty));

            ValidationResultDto result = ValidationResultDto.Create("Name is required");
            Assert.Equal("Name is required", result.Message);
            Assert.True(result.IsCritical);
            Assert.Equal("Cannot reach S1", new ValidationResultDto("Cannot reach {0}", "S1").Message);
        }
    }
}
