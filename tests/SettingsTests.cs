/*
 * Checks that Settings.ReadSettings on a file that does not exist returns false and leaves every
 * field of the passed saveProperties unchanged.
 */
using System;
using System.IO;
using Xunit;

namespace BrabeTra.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ReadSettingsOnAMissingFileReturnsFalseAndChangesNothing()
        {
            var props = new saveProperties { balon = true, combo = 3, checkedOstan = new[] { "تهران" } };
            Assert.False(Settings.ReadSettings(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), props));
            Assert.True(props.balon);
            Assert.Equal(3, props.combo);
            Assert.Equal(new[] { "تهران" }, props.checkedOstan);
        }
    }
}
