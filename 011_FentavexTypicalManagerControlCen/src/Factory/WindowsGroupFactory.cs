using DevExpress.Xpo;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
  /// <summary>
  /// This factory class contains all functions responsible creating and managing Windows Group Objects
  /// in the database.
  /// </summary>
  public static class WindowsGroupFactory
  {
    /// <summary>
    /// Windows Group Repository (use this only for Unit tests)
    /// </summary>
    public static IWindowsGroupDataRepository WindowsGroupUserRepository { get; set; }

    /// <summary>
    /// Get the data repository of the Windows Group 
    /// </summary>
    /// <param name="database"></param>
    /// <returns></returns>
    static IWindowsGroupDataRepository GetWindowsGroupUserRepository(string database)
    {
      // The test repository, when set, replaces the database lookup entirely.
      return WindowsGroupUserRepository ?? GetDataUnitOfWorkSchemaEdit(database).WindowsGroupDataRepository;
    }

    /// <summary>
    /// Data Unit of work used for modifyng the schema, needs to run as sysadmin
    /// </summary>
    public static IDatabaseUnitOfWork DataUnitOfWorkSchemaEdit { get; set; }

    /// <summary>
    /// Returns the data unit of work for schema modification
    /// </summary>
    /// <param name="database"></param>
    /// <returns></returns>
    static IDatabaseUnitOfWork GetDataUnitOfWorkSchemaEdit(string database)
    {
      return DataUnitOfWorkSchemaEdit ?? DatabaseDataFactory.GetDataUnitOfWork(database);
    }

    /// <summary>
    /// Maps a windows group entity 
    /// </summary>
    /// <param name="windowsGroup">IWindowsGroup</param>
    /// <param name="databaseName">The current database name</param>
    /// <returns>(WindowsGroup) WindowsGroup</returns>
    public static WindowsGroup MapWindowsGroupEntity(IWindowsGroup windowsGroup, string databaseName)
    {
      return WindowsGroupMapper.ToBusinessEntity(windowsGroup, databaseName);
    }

    /// <summary>
    /// Returns all available windows groups.
    /// </summary>
    /// <param name="databaseName">The current database name</param>
    /// <returns>list of windows groups</returns>
    public static List<WindowsGroup> GetAllGroups(string databaseName)
    {
      return WindowsGroupMapper.ToBusinessEntity(GetWindowsGroupUserRepository(databaseName).FindAll(), databaseName).ToList();
    }

    /// <summary>
    /// Returns the first windows group entity with the specified id.
    /// </summary>
    /// <param name="databaseName">The current database name</param>
    /// <param name="windowsGroupId">The windows group id.</param>
    /// <returns>The windows group or null.</returns>
    internal static WindowsGroup GetGroupByOid(string databaseName, int windowsGroupId)
    {
      var windowsGroup = GetWindowsGroupUserRepository(databaseName).GetByOid(windowsGroupId);
      return WindowsGroupMapper.ToBusinessEntity(windowsGroup, databaseName);
    }
  }
}
