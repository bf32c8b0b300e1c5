/*
 * Checks the installation-location validator in order. An empty path, a path without the .exe
 * extension and an .exe path that does not exist each give their message; an existing .exe gives
 * an empty string. The file has a random name in the temp folder, is created only for the last
 * check and is deleted afterwards.
 */
using System.IO;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class CogineerSettingsValidatorTests
    {
        [Fact]
        public void TheInstallationLocationMustBeGivenAnExeAndExist()
        {
            ICogineerSettingsValidator validator = new CogineerSettingsValidator();
            var exe = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");

            Assert.Equal("[Warning_EplanInstallationLocationIsEmpty]", validator.ValidateEplanInstallationLocation(""));
            Assert.Equal("[Warning_EplanWrongType]", validator.ValidateEplanInstallationLocation("eplan.txt"));
            Assert.Equal("[Error_File_Not_Found] " + exe, validator.ValidateEplanInstallationLocation(exe));
            File.WriteAllText(exe, "");
            Assert.Equal("", validator.ValidateEplanInstallationLocation(exe));
            File.Delete(exe);
        }
    }
}
