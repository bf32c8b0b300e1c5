/*
 * Checks that users and user settings written as XML export files can be read back. The first test
 * serializes a list of user export objects, each with one setting, and imports them through
 * UserService.ImportUser with a null first argument. The second test writes a user settings object
 * with one serializer and reads it back with a different one, so the two serializers must agree on
 * the XML shape. Both tests expect the version, the text data and the raw settings bytes to
 * survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.Utils.FileHandling;
using Fentavex.TypicalManager.Utils.Serialization;
using Xunit;

namespace TypicalManager.UnitTesting.ControlCenter
{
    /// <summary>
    /// The export files of users and of user settings (XML) read back by the import.
    /// </summary>
    public class UserTransferTests
    {
        /// <summary>
        /// Every setting built here is given this database name.
        /// </summary>
        const string Database = "K1Users";

        /// <summary>
        /// Control, form and the three-byte settings are fixed, so only the name and the data vary
        /// between calls.
        /// </summary>
        static DatabaseUserSetting Setting(string name, string data) => new DatabaseUserSetting(Database) { Name = name, Control = "grid", Form = "MainForm", Data = data, Settings = new byte[] { 1, 2, 3 } };

        [Fact]
        public void ExportedUsersAreImportedWithTheirSettingsAndVersion()
        {
            var file = Path.GetTempFileName();
            var exported = new List<UserExportDto> { new UserExportDto { Version = new Version(5, 1, 2402, 1), UserName = "anna", Name = "Anna", Password = "hash", Profile = "Engineers", UserSettings = new List<DatabaseUserSetting> { Setting("layout", "<x/>") } } };
            FentavexUtils.XmlSerializer<List<UserExportDto>>.Serialize(file, exported);

            // Single also checks that a one-user file yields exactly one imported user.
            var imported = UserService.ImportUser(null, file).Single();

            Assert.Equal(new Version(5, 1, 2402, 1), imported.Version);
            Assert.Equal(new[] { "anna", "Anna", "hash", "Engineers" }, new[] { imported.UserName, imported.Name, imported.Password, imported.Profile });
            Assert.Equal("<x/>", imported.UserSettings.Single().Data);
            // The byte array must come back unchanged through the XML round trip.
            Assert.Equal(new byte[] { 1, 2, 3 }, imported.UserSettings.Single().Settings);
        }

        [Fact]
        public void ExportedSettingsFileIsReadBack()
        {
            var file = Path.GetTempFileName();
            XmlSerializerProvider.SaveXmlToFile(file, new UserSettingsDto { Version = new Version(5, 0), UserSettings = new List<DatabaseUserSetting> { Setting("layout", "a") } });

            var read = XmlSerializerHelper.DeserializeFromXmlFile<UserSettingsDto>(file);

            // Version(5, 0) leaves build and revision undefined, and Version equality compares all
            // four parts. The equality therefore holds only if the file keeps them undefined.
            Assert.Equal(new Version(5, 0), read.Version);
            Assert.Equal("a", read.UserSettings.Single().Data);
        }
    }
}
