/*
 * Checks that a command config creates its command from the stored type name, names it after
 * itself, gives it its parameters, returns the same command on a second call, and gives null for a
 * type that is not found.
 */
using Chris.Util;
using MFrame.Core;
using Xunit;

namespace MFrame.Tests
{
    public class CommandConfigTests
    {
        [Fact]
        public void LoadCommandCreatesNamedCommandWithParamOrNull()
        {
            CommandConfig exit = new CommandConfig("Exit", 'x', null, null, null, "MFrame.Core.CommandExit");
            exit.CommandParam = new Config();
            exit.CommandParam["Confirm"] = true;

            CommandExit command = Assert.IsType<CommandExit>(exit.LoadCommand());
            Assert.Equal("Exit", command.CommandName);
            // Same, not Equal: the command holds the config's own dictionary rather than a copy of
            // its entries.
            Assert.Same(exit.CommandParam.Configs, command.Param);
            Assert.Same(command, exit.LoadCommand());

            CommandConfig unknown = new CommandConfig("Unknown", null, null, null, null, "MFrame.Core.NoSuchCommand");
            Assert.Null(unknown.LoadCommand());
        }
    }
}
