using System;
using System.Collections.Generic;
using System.IO;
using TVGameLauncherGUI.Interop.QueryAssociations;
using TVGameLauncherGUI.Interop.ShellLink;
using Xunit;

namespace TVGameLauncherGUI.Tests
{
    public class ShortcutRuleTests : StandInTest
    {
        [Fact]
        public void NullSettingsLeaveTheirFlagsOutAndEmptyDarkenListStillWritesIt()
        {
            string exe = Path.Combine(Folder, "game.exe");
            string shortcut = Path.Combine(Folder, Guid.NewGuid() + ".lnk");

            // With all settings null and keep-awake false, only -e (the executable) and -w (its
            // folder, here Folder) are written.
            new ShortcutCreator(null, null, null, null, false, null).MakeShortcutFromExecutable(exe, shortcut);
            Assert.Equal(string.Format(@"-e ""{0}"" -w ""{1}""", exe, Folder), new ShellShortcut(shortcut).Arguments);

            // An empty darken list is not null, so -d is still written, with an empty quoted
            // value.
            new ShortcutCreator(null, null, null, null, false, new List<string>()).MakeShortcutFromExecutable(exe, shortcut);
            Assert.Equal(string.Format(@"-e ""{0}"" -w ""{1}"" -d """"", exe, Folder), new ShellShortcut(shortcut).Arguments);
        }

        [Fact]
        public void DefaultIconIsPathOrPathAndIndexAfterTheLastCommaAndIndexMustBeNumeric()
        {
            IconInfo pathOnly = QueryAssociations.GetAssociatedDefaultIcon(".pathonly");
            Assert.Equal("/icons/viewer.ico", pathOnly.Path);
            Assert.Equal(0, pathOnly.Index);

            // "/icons/a,b.dll,-3" splits at the last comma, giving path "/icons/a,b.dll" and index
            // -3.
            IconInfo commaInPath = QueryAssociations.GetAssociatedDefaultIcon(".commapath");
            Assert.Equal("/icons/a,b.dll", commaInPath.Path);
            Assert.Equal(-3, commaInPath.Index);

            // The text after the last comma is "first", which is not numeric.
            Assert.Throws<InvalidOperationException>(() => QueryAssociations.GetAssociatedDefaultIcon(".badindex"));
        }

        [Fact]
        public void UnreadableLnkGivesArgumentExceptionNamingIt()
        {
            string lnk = Path.Combine(Folder, "broken.lnk");
            File.WriteAllText(lnk, "not a shortcut");

            var creator = new ShortcutCreator(null, null, null, null, false, null);
            var exception = Assert.Throws<ArgumentException>(() => creator.MakeShortcutFromLnk(lnk, Path.Combine(Folder, "made.lnk")));

            Assert.Contains(lnk, exception.Message);
            // No output shortcut is left behind when the source cannot be read.
            Assert.False(File.Exists(Path.Combine(Folder, "made.lnk")));
        }
    }
}
