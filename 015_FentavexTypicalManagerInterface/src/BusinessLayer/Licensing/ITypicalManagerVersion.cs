/*
 * Turns a System.Version into a string through its single method.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Licensing
{
    public interface ITypicalManagerVersion
    {
        string Get(Version version);
    }
}
