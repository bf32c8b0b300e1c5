namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// The version string is built from constant parts at compile time.
  /// </summary>
  internal static class ReleaseVersion2402
  {
    // Version including updates, as well as app and reports for CI/CD.
    private const string version_1 = "5.1";
    /// <summary>
    /// Parts 2 and 3 are joined without a dot. "5.1" + "." + "24" + "02" + "." + "1" gives
    /// "5.1.2402.1".
    /// </summary>
    private const string version_2 = "24";
    private const string version_3 = "02";
    private const string version_4 = "1";

    /// <summary>
    /// Versioning of the TypicalManager.BusinessLayer.dll
    /// Format: MAJOR.MINOR.POST.BUILD
    /// The Major.Minor is fixed. 
    /// The Post is the YY.MM of always the first version at the beginning of a month. Inside the month a hot fox is added.
    /// The build is a running count.
    /// </summary>
    /// <remarks>
    /// 2.23.XX (Q1 2023)
    /// 3.23.XX (Q2 2023) - Final version of 2.20 to support CaptiveDevice
    /// 4.23.XX (Q3 2023)
    /// 4.23.03 - Solution 2098647: Cannot deploy module group to CaptiveDevice-License Issue
    /// 5.24.XX (Q4 2023)
    /// 5.24.52 - Issue 2293517: in service tool running json report when param it is empty
    /// </remarks>
    internal const string FullVersion = version_1 + "." + version_2 + version_3 + "." + version_4;
  }
}
