/// <summary>
/// Exposes a fixed build number string, readable from anywhere without an instance.
/// </summary>
public static class BuildNumberReader
{
    public static readonly string BuildNumber = "599";
}
