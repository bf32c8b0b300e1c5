namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Follows the same layout as ReleaseVersion2402.
  /// </summary>
  internal static class ReleaseVersion2407
  {
    // Version including updates, as well as app and reports for CI/CD.
    private const string version_1 = "5.1";
    /// <summary>
    /// "5.1" + "." + "24" + "07" + "." + "0" gives "5.1.2407.0". Keep part 3 at two digits so the
    /// middle block stays four digits long.
    /// </summary>
    private const string version_2 = "24";
    private const string version_3 = "07";
    private const string version_4 = "0";

    /// <summary>
    /// File version of AssemblyVersion
    /// Format: MAJOR.MINOR.POST.BUILD
    /// The Major.Minor is fixed. 
    /// The Post is the YY.MM of always the first version at the beginning of a month. Inside the month a hot fox is added.
    /// The build is a running count.
    /// Reuse the Post and Build from ReleaseVersion2402.FullVersion.
    /// </summary>
    /// <example>
    /// 24.01.1 Typical Manager 2401 February
    /// 24.01.2 Typical Manager 2401 March (reuse of serialization version with new features)
    /// 24.02.1 Typical Manager 2402 March (new serialization version; thus, a new number)
    /// </example>
    /// <remarks>
    /// 2101.0
    /// 2102.0
    /// 2201.0
    /// 2205.0
    /// 2301.0 - serialization version of 2300
    /// 2302.0
    /// 2303.0
    /// 2304.0
    /// 2305.0
    /// 2306.0
    /// 2307.0
    /// 2308.0 - missing by accident
    /// 2309.0
    /// 2310.0
    /// 2311.1 missing in repo // 2022-09-20 - a new serialization version has always a new Host version
    /// 2311.2 + service tool config 23.11.2- no serialization changes but a difference Host version to be deployed // 2022-09-20
    /// 2311.3
    /// 2312.0
    /// 2401.0 // serialization version of 2401.0
    /// 2402.0 // serialization version of 2402.0
    /// 2403.0 // serialization version of 2403.0
    /// 2404.0 // serialization version of 2404.0
    /// 2407.0 // serialization version of 2407.0
    /// </remarks>
    internal const string FullVersion = version_1 + "." + version_2 + version_3 + "." + version_4;
  }
}
