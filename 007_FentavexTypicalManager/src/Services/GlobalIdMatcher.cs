/*
 * Holds a private Guid-to-Guid map; instances can be created only from inside the class.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
  internal class GlobalIdMatcher
  {
    private readonly Dictionary<Guid, Guid> globalIdMap = new Dictionary<Guid, Guid>();

    private GlobalIdMatcher()
    {
    }
  }
}
