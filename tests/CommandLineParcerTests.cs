/*
 * Checks the command-line parser that Program.RunCommand relies on. The parser reads key=value
 * pairs, including quoted values with spaces. The ref overload of GetValue returns whether the
 * value named an enum member, the Type overload returns the member or null, and a repeated key
 * throws at construction.
 */
using System;
using mmFundamental;
using Xunit;

namespace mmTests
{
    public class CommandLineParcerTests
    {
        [Fact]
        public void ServiceLineGivesItsCommands()
        {
            var parser = new CommandLineParcer.Parser("command=Service service=Stop");
            CustomCommands command = CustomCommands.Unknown;
            ServiceCommands service = ServiceCommands.Unknown;

            // GetValue with ref returns true and sets the enum only when the value names a member.
            Assert.True(parser.GetValue("command", ref command));
            Assert.Equal(CustomCommands.Service, command);
            Assert.True(parser.GetValue("service", ref service));
            Assert.Equal(ServiceCommands.Stop, service);
        }

        [Fact]
        public void QuotedValueComesBackWhole()
        {
            // The documented format, with spaces around the equal sign.
            var parser = new CommandLineParcer.Parser("get = status output = \"/opt/my output dir\" x=1");

            Assert.True(parser.ContainsKey("get"));
            Assert.Equal("status", parser.GetValue("get"));
            // The quotes are stripped and the spaces inside them are kept.
            Assert.Equal("/opt/my output dir", parser.GetValue("output"));
            Assert.Equal("1", parser.GetValue("x"));
        }

        [Fact]
        public void LogNameComesBackAsLog()
        {
            var parser = new CommandLineParcer.Parser("command=LogLevel level=Debug");

            // The Type overload returns the member boxed as an object.
            Assert.Equal(LOG.Debug, parser.GetValue("level", typeof(LOG)));
            Assert.True(parser.ContainsKey("level", typeof(LOG)));
        }

        [Fact]
        public void ValueThatNamesNoMemberIsRefused()
        {
            // Servce names no CustomCommands member. The lowercase debug fails too, although Debug
            // passes in the test above.
            var parser = new CommandLineParcer.Parser("command=Servce level=debug");
            CustomCommands command = CustomCommands.Unknown;
            ServiceCommands service = ServiceCommands.Unknown;

            // On failure command keeps the Unknown it was given, which is what RunCommand's switch
            // depends on.
            Assert.False(parser.GetValue("command", ref command));
            Assert.Equal(CustomCommands.Unknown, command);
            // There is no service key in this line, so the call also returns false.
            Assert.False(parser.GetValue("service", ref service));
            Assert.Null(parser.GetValue("level", typeof(LOG)));
            Assert.False(parser.ContainsKey("level", typeof(LOG)));
        }

        [Fact]
        public void RepeatedKeyThrows()
        {
            // Program.RunCommand catches this ArgumentException and logs the line as an unknown
            // command.
            Assert.Throws<ArgumentException>(() => new CommandLineParcer.Parser("command=Refresh command=Refresh"));
        }
    }
}
