/*
 * Process-wide static map from Guid to a nullable count, shared by all callers.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
  internal static partial class ModuleElementCounts
  {
    private static readonly Dictionary<Guid, int?> elementCounts = new Dictionary<Guid, int?>();
  }
}
