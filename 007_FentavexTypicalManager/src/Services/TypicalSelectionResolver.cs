/*
 * Keeps a per-instance Guid-to-Guid cache that the caller supplies at private construction. A
 * counter and an IInstanceValues cache are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
  internal class TypicalSelectionResolver
  {
    private static int selectionCounter;
    private static Dictionary<Guid, IInstanceValues> instanceValuesCache = new Dictionary<Guid, IInstanceValues>();
    private readonly Dictionary<Guid, Guid> pathsSourceInterfaceCache;

    private TypicalSelectionResolver(Dictionary<Guid, Guid> pathsSourceInterfaceCache)
    {
      // Stores the caller's dictionary itself, not a copy, so changes made by either side are
      // visible to both.
      this.pathsSourceInterfaceCache = pathsSourceInterfaceCache;
    }
  }
}
