/*
 * Declares license handling over LicenseSpring licenses: resolving a token from a key, applying a
 * license, and checking validity at a given DateTime or whether a feature code is present.
 */
using System;
using LicenseSpring;

namespace Fentavex.TypicalManager.Services;

public interface ILicenseManager2
{
    string ResolveLicenseToken(string key);
    void ApplyLicense(ILicense license);
    bool IsLicenseValidAt(ILicense license, DateTime date);
    bool HasFeature(ILicense license, string featureCode);
}
