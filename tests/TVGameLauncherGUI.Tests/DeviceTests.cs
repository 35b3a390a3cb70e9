using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TVGameLauncherGUI.Interop.MMDevices;
using Xunit;

namespace TVGameLauncherGUI.Tests
{
    /// <summary>
    /// The settings lists and the switch of the default audio endpoint, on a device list that the
    /// test writes for the stand-in: the displays are the screens that the X server reports.
    /// </summary>
    public class DeviceTests : StandInTest
    {
        private const string Speakers = "endpoint\t{speakers}\t1\t0\tRealtek Audio\tSpeakers\tSpeakers (Realtek Audio)";
        private const string DisabledLineOut = "endpoint\t{line-out}\t2\t0\tRealtek Audio\tLine out\tLine out (Realtek Audio)";
        private const string Microphone = "endpoint\t{microphone}\t1\t1\tUSB Audio\tMicrophone\tMicrophone (USB Audio)";
        private const string Hdmi = "endpoint\t{hdmi}\t1\t0\tNVIDIA Audio\tTV\tTV (NVIDIA Audio)";

        [Fact]
        public void SettingsListsHoldScreensWithTheirMonitorsAndActiveRenderEndpoints()
        {
            string[] screens = Screen.AllScreens.Select(screen => screen.DeviceName).ToArray();
            File.WriteAllLines(DeviceList, screens.Select(screen => "display\t" + screen + "\tMonitor on " + screen)
                                                  .Concat(new[] { Speakers, DisabledLineOut, Microphone, Hdmi }));

            var viewModel = new MainWindowViewModel(12, (text, caption) => { }, () => null);

            Assert.Equal(screens, viewModel.Displays.Select(display => display.Name));
            Assert.Equal(screens.Select(screen => "Monitor on " + screen), viewModel.Displays.Select(display => display.FriendlyName));
            Assert.Equal(new[] { "{speakers}", "{hdmi}" }, viewModel.AudioEndpoints.Select(endpoint => endpoint.Id));
            AudioEndpoint speakers = viewModel.AudioEndpoints[0];
            Assert.Equal(new[] { "Realtek Audio", "Speakers", "Speakers (Realtek Audio)" },
                         new[] { speakers.InterfaceFriendlyName, speakers.Description, speakers.FriendlyName });
        }

        [Fact]
        public void SetDefaultEndpointMakesTheIndexedEndpointTheConsoleDefault()
        {
            File.WriteAllLines(DeviceList, new[] { Speakers, DisabledLineOut, Hdmi });

            AudioUtil.SetDefaultEndpoint(1);

            Assert.Equal("{hdmi}\t0", File.ReadAllText(DeviceList + ".default").TrimEnd());
            Assert.Throws<ArgumentOutOfRangeException>(() => AudioUtil.SetDefaultEndpoint(2));
        }
    }
}
