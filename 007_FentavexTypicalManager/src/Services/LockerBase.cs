/*
 * Tracks items in use by keeping their Guid keys in a set: Lock adds a key, Unlock removes it and
 * IsLocked checks it. Subclasses supply the key through ToKey, and a bypass mode suspends all
 * tracking.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class FentavexBaseLocker : LockerBase<IFentavexBase>
    {
    }

    internal partial class GuidLocker : LockerBase<Guid>
    {
    }

    /// <summary>
    ///     DO NOT USE INLINE, ALWAYS USE VARIABLES
    ///     avoid duplicate identical values on same callstack
    ///     meant to avoid circular referencing when using the
    ///     same object multiple times (eg. recursion)
    /// </summary>
    internal abstract class LockerBase<T0>
    {
        private readonly HashSet<Guid> _lockerList;
        private          bool          _isIgnoring;

        protected LockerBase()
        {
            _lockerList = new HashSet<Guid>();
        }

        private HashSet<Guid> LockerList => _lockerList;

        internal void EnableBypass()
        {
            _isIgnoring = true;
        }

        internal void DisableBypass()
        {
            if (!_isIgnoring) return;

            _isIgnoring = false;
            // Leaving bypass drops all keys, including keys added before bypass began, so tracking
            // restarts from empty.
            LockerList.Clear();
        }

        internal void Lock(T0 e)
        {
            if (IsInvalidIdentifier(e)) return;

            LockerList.Add(ToKey(e));
        }

        internal void Unlock(T0 e)
        {
            if (IsInvalidIdentifier(e)) return;

            var result = LockerList.Remove(ToKey(e));
        }

        internal bool IsLocked(T0 e)
        {
            // In bypass every item reports locked; outside bypass a default value such as
            // Guid.Empty or null reports unlocked.
            if (IsInvalidIdentifier(e)) return _isIgnoring;
            return LockerList.Contains(ToKey(e));
        }

        private bool IsInvalidIdentifier(T0 e)
        {
            // Bypass mode turns Lock and Unlock into no-ops.
            return Equals(e, default(T0)) || _isIgnoring;
        }


        protected abstract Guid ToKey(T0 e);
    }
}
