/*
 * Server kinds as bit flags. All is 65535, so it holds every other member's bit, and Local |
 * SQLServer = 3.
 */
namespace BPM
{
    public enum ServerType
    {
        None = 0, Local = 1, SQLServer = 2, BPMServer = 4, FTPServer = 8, DataSourceServer = 16, All = 65535
    }
}
