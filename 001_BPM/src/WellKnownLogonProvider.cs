/*
 * Defines two constant strings, "Local" and "NT", naming the logon providers.
 */
namespace BPM
{
    public class WellKnownLogonProvider
    {
        public const string Local = "Local";
        public const string NT = "NT";
    }
}
