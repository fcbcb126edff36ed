/*
 * Logging levels numbered in order, from Always at zero to Never at six.
 */
namespace mmFundamental
{
    public enum LOG
    {
        Always = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Trace = 4,
        Debug = 5,
        Never = 6,
    }
}
