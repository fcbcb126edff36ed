/*
 * Named custom commands; Parser.GetValue turns a matching command-line value string into one of
 * these by name.
 */
namespace mmFundamental
{
    public enum CustomCommands
    {
        Unknown = 0,
        Service = 1,
        LogLevel = 2,
        Refresh = 3,
        RunStartupJobs = 4,
    }
}
