/*
 * Service control commands; Parser.GetValue parses a value string such as "Restart" into these by
 * name.
 */
namespace mmFundamental
{
    public enum ServiceCommands
    {
        Unknown = 0,
        Start = 1,
        Stop = 2,
        Restart = 3,
    }
}
