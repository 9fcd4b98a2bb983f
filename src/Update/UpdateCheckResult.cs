/*
 * Lists six outcomes an update check can report, covering version comparisons and read or
 * missing-data failures.
 */
namespace MiscLib.Update
{
    public enum UpdateCheckResult
    {
        VersionEqual,
        EntryVersionHigher,
        EntryVersionLower,
        MissingEntry,
        ReadError,
        MissingVersionInfo
    }
}
