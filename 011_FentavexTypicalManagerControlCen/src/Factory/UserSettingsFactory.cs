using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.FileHandling;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
  /// <summary>
  /// This factory class contains all functions responsible creating and managing user configuration objects
  /// in the database.
  /// </summary>
  public static class UserSettingsFactory
  {
    /// <summary>
    /// Both fields stay null in normal use and each lookup falls back to a new unit of work; once a
    /// test sets them, every call reuses the injected instance.
    /// </summary>
    static IDatabaseUnitOfWork fDataUnitOfWork;
    static IUserSettingDataRepository fUserSettingsRepository;

    /// <summary>
    /// Setting names used as the lookup key for the look-and-feel values; a rename makes rows
    /// already stored under the old name invisible.
    /// </summary>
    static string fSettingNameApplicationSkin = "ApplicationSkin";
    static string fSettingNameApplicationLetterSize = "ApplicationLetterSize";

    // private methods

    static IUserSettingDataRepository GetUserSettingsRepository(string database)
    {
      // An injected repository wins over the database name, so with a test repository set the
      // database argument is ignored.
      return fUserSettingsRepository ?? GetDataUnitOfWork(database).UserSettingDataRepository;
    }

    public static void SetSqlRepositoryForUnitTest(IUserSettingDataRepository repository)
    {
      fUserSettingsRepository = repository;
    }

    public static void SetDataUnitOfWorkForUnitTest(IDatabaseUnitOfWork unitOfWork)
    {
      fDataUnitOfWork = unitOfWork;
    }

    static IDatabaseUnitOfWork GetDataUnitOfWork(string database)
    {
      return fDataUnitOfWork ?? DatabaseDataFactory.GetDataUnitOfWork(database);
    }

    /// <summary>
    /// Returns all available user settings of the current user.
    /// </summary>
    /// <param name="databaseName">The database name to get the user sesttings from.</param>
    /// <param name="user">The user.</param>
    public static List<DatabaseUserSetting> GetUserSettings(string databaseName, IUser user)
    {
      // Settings are matched by the user's Oid only, so the same user object must come from the
      // database being queried.
      var userSettings = GetUserSettingsRepository(databaseName).Find(x => x.UserId == user.Oid);
      return UserSettingsMapper.ToBusinessEntity(userSettings, databaseName).ToList();
    }

    /// <summary>
    /// Returns all available user settings of all users.
    /// </summary>
    /// <param name="databaseName">The database name to get the user sesttings from.</param>
    public static List<DatabaseUserSetting> GetAllUserSettings(string databaseName)
    {
      var userSettings = GetUserSettingsRepository(databaseName).FindAll();
      return UserSettingsMapper.ToBusinessEntity(userSettings, databaseName).ToList();
    }

    /// <summary>
    /// Deletes a user configuration value from the database.
    /// </summary>
    /// <param name="setting">The user configuration value to delete.</param>
    internal static void DeleteUserSetting(DatabaseUserSetting setting)
    {
      GetUserSettingsRepository(setting.DatabaseName).Delete(setting);
      GetDataUnitOfWork(setting.DatabaseName).CommitChanges();
    }

    /// <summary>
    /// Exports all user settings of the current user into a xml file.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="fileName">Filepath of the export file.</param>
    /// <param name="databaseName">Databasename</param>
    /// <returns>The count of exported user settings</returns>
    public static int ExportUserSettings(IUser user, string fileName, string databaseName)
    {
      // First throws if no known database has this name, so an unknown name fails before any file
      // is written.
      var database = DatabaseDataFactory.GetTypicalManagerDatabases().First(x => x.Name == databaseName);
      var databaseUser = new DatabaseUser(user, databaseName);
      var userSettings = GetUserSettings(databaseName, databaseUser);
      var userSettingDto = new UserSettingsDto
      {
        Version = database.Version,
        UserSettings = userSettings,
      };
      // The stored version is the database version at export time; import compares against it to
      // decide whether the file can be applied.
      XmlSerializerProvider.SaveXmlToFile(fileName, userSettingDto);
      return userSettingDto.UserSettings.Count;
    }

    /// <summary>
    /// Imports and overrides all user settings from an xml file into the current user.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="userSetting">The userSetting</param>
    /// <param name="database">The database</param>
    /// <returns>The count of imported user settings</returns>
    /// <exception cref="InvalidOperationException"></exception>
    public static int ImportUserSettings(IUser user, UserSettingsDto userSetting, IDatabaseInformation database)
    {
      // The cast yields null when the returned user is not a DatabaseUser, and the imported
      // settings are then saved without an owner.
      var databaseUser = ControlCenterUserFactory.GetUserData(user.UserName, database.Name) as DatabaseUser;
      var userSettings = new List<DatabaseUserSetting>();
      // A file from the same or an older database version is accepted and upgraded; a file from a
      // newer version is rejected, for example 2.1 into a 2.0 database throws.
      if (userSetting.Version <= database.Version)
      {
        foreach (var setting in userSetting.UserSettings)
        {
          // The imported settings are rebound to the target user in place, which changes the
          // objects inside the passed DTO.
          setting.User = databaseUser;
          userSettings.Add(setting);
        }

        userSettings = UserSettingsUpdateHelper.GetUpdatedUserSettings(userSettings, userSetting.Version, database.Version);

        SaveUserSettings(database.Name, userSettings, databaseUser);
      }
      else
      {
        throw new InvalidOperationException(string.Format(Resources.Resources.DatabaseVersionDoesntMatch, database.Version, userSetting.Version));
      }

      return userSettings.Count;
    }
    /// <summary>
    /// Update all user settings of all users
    /// </summary>
    /// <param name="databaseName">The current database name</param>
    /// <param name="fromVersion">Version from where to update</param>
    /// <param name="toVersion">Version to where to update</param>
    public static void UpdateAllUserSettings(string databaseName, Version fromVersion, Version toVersion)
    {
      var userSettings = GetAllUserSettings(databaseName);

      UserSettingsUpdateHelper.UpdateUserSettings(userSettings, fromVersion, toVersion);
    }

    /// <summary>
    /// Stores the specified user configuration settings to the database and commits the changes.
    /// </summary>
    /// <param name="databaseName">The current database name</param>
    /// <param name="userSettings">A list of configuration objects to store in the database.</param>
    /// <param name="user">The user.</param>
    public static void SaveUserSettings(string databaseName, List<DatabaseUserSetting> userSettings, IDatabaseUser user)
    {
      var currentUserSettings = GetUserSettings(databaseName, user);
      foreach (var setting in userSettings)
      {
        // Name, Control and Form together identify a setting; a match overwrites its values,
        // otherwise a new row is added, so importing the same settings twice never duplicates
        // them.
        var existingUserSettings = currentUserSettings.FirstOrDefault(x => x.Name == setting.Name && x.Control == setting.Control && x.Form == setting.Form);

        if (existingUserSettings != null)
        {
          existingUserSettings.Settings = setting.Settings;
          existingUserSettings.Data = setting.Data;

          GetUserSettingsRepository(databaseName).Update(existingUserSettings);
          // Each setting is committed on its own, so a failure part way leaves the earlier
          // settings already saved.
          GetDataUnitOfWork(databaseName).CommitChanges();
        }
        else
        {
          // A fresh entity is created instead of reusing the incoming object, which may still
          // belong to another user or database.
          var userSettingsInformation = new DatabaseUserSetting(databaseName)
          {
            Name = setting.Name,
            Control = setting.Control,
            Data = setting.Data,
            Form = setting.Form,
            Settings = setting.Settings,
            User = user as DatabaseUser
          };
          GetUserSettingsRepository(databaseName).Add(userSettingsInformation);
          GetDataUnitOfWork(databaseName).CommitChanges();
        }
      }
    }

    /// <summary>
    /// Copies all user settings of one user to all the desintated user.
    /// </summary>
    /// <param name="source">The source user.</param>
    /// <param name="destination">The destination user.</param>
    /// <returns>The count of copied user settings</returns>
    public static int CopyUserSettings(IUser source, IDatabaseUser destination)
    {
      // Settings are read from the destination's database, so source and destination must live in
      // the same database.
      var userSettings = GetUserSettings(destination.DatabaseName, source);
      SaveUserSettings(destination.DatabaseName, userSettings, destination);
      // The count is of source settings, whether they were updated or newly added on the
      // destination.
      return userSettings.Count;
    }

    /// <summary>
    /// Removes all user configuration values of the current user from the database and commits the changes.
    /// </summary>
    /// <param name="user">The user to delete the settings.</param>
    /// <param name="databaseName">The current database name</param>
    public static string ClearUserSettings(IUser user, string databaseName)
    {
      // All deletes share one commit at the end, unlike SaveUserSettings, which commits per
      // setting.
      var userSettings = GetUserSettingsRepository(databaseName).Find(x => x.UserId == user.Oid);
      foreach (var userSetting in userSettings)
      {
        GetUserSettingsRepository(databaseName).Delete(UserSettingsMapper.ToBusinessEntity(userSetting, databaseName));
      }

      GetDataUnitOfWork(databaseName).CommitChanges();
      // Always returns an empty string; callers get no count or message back.
      return string.Empty;
    }

    /// <summary>
    /// Get the font size of the user
    /// </summary>
    public static string GetUserFontSize(DatabaseUser user)
    {
      var userSettings = GetUserSettings(user.DatabaseName, user);
      if (userSettings == null)
      {
        return default;
      }

      return userSettings.FirstOrDefault(x => x.Name == fSettingNameApplicationLetterSize)?.Data;
    }
    /// <summary>
    /// Get the current skin of the user
    /// </summary>
    public static string GetCurrentUserSkin(DatabaseUser user)
    {
      var userSettings = GetUserSettings(user.DatabaseName, user);
      if (userSettings == null)
      {
        return default;
      }

      return userSettings.FirstOrDefault(x => x.Name == fSettingNameApplicationSkin)?.Data;
    }

    /// <summary>
    /// Update look and feel of the user
    /// </summary>
    public static void EditLookAndFeel(DatabaseUser user, string fontSize, string skin)
    {
      var userSettings = GetUserSettings(user.DatabaseName, user);
      // A missing skin setting is created here; an empty skin argument keeps the stored value, or
      // leaves Data unset on a new one.
      var applicationSkinUserSetting = userSettings?.FirstOrDefault(x => x.Name == fSettingNameApplicationSkin) ?? new DatabaseUserSetting();
      applicationSkinUserSetting.Name = fSettingNameApplicationSkin;
      applicationSkinUserSetting.User = user;

      if (!string.IsNullOrEmpty(skin))
      {
        applicationSkinUserSetting.Data = skin;
      }

      var applicationFontSizeUserSetting = userSettings?.FirstOrDefault(x => x.Name == fSettingNameApplicationLetterSize) ?? new DatabaseUserSetting();
      applicationFontSizeUserSetting.Name = fSettingNameApplicationLetterSize;
      applicationFontSizeUserSetting.User = user;

      if (!string.IsNullOrEmpty(fontSize))
      {
        applicationFontSizeUserSetting.Data = fontSize;
      }

      // Both settings are always saved, so a user without them gets rows created even when both
      // arguments are empty.
      var settings = new List<DatabaseUserSetting> { applicationSkinUserSetting, applicationFontSizeUserSetting };
      SaveUserSettings(user.DatabaseName, settings, user);
    }
  }
}
