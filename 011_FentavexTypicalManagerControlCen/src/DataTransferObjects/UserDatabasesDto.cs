/*
 * Pairs one database user with a list of database information objects; the list starts
 * uninitialized, so it is null until assigned.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class UserDatabasesDto
  {
    public IDatabaseUser User { get; set; }

    public List<IDatabaseInformation> Databases { get; set; }
  }
}
