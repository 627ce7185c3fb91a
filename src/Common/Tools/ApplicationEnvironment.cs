/*
 * Environments; the commerce uri provider uses the live store only for Production.
 */
namespace Common.Tools
{
    public enum ApplicationEnvironment
    {
        Development,
        Staging,
        Production,
    }
}
