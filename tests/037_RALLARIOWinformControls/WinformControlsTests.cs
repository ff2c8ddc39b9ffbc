/*
 * Drives the symbol controls against a ControllerStandIn on loopback. Each test builds a
 * SystemConnector to the controller's Port and sets the controller's registers or reader bits. It
 * then calls RefreshControllerRegisters, or StatusChanged directly for the network module, and
 * reads the controls' images, values, statuses and colours. Every test needs a refresh after
 * changing the controller, because the controls only see what the last read brought in.
 */
using System.Linq;
using System.Windows.Forms;
using APS400.Net.TCPConnector;
using RALLARIO.Winform.Controls;
using Xunit;

namespace Enterprise.Tests.WinformControls
{
    public class WinformControlsTests
    {
        /// <summary>
        /// Reaches the image through exactly one Panel and one PictureBox inside the symbol; Single
        /// throws if either count differs, so a change in that layout fails here first.
        /// </summary>
        private static PictureBox Picture(Control symbol) => symbol.Controls.OfType<Panel>().Single().Controls.OfType<PictureBox>().Single();

        [Fact]
        public void ButtonControlShowsTheConnectorsLink()
        {
            using (ControllerStandIn controller = new ControllerStandIn())
            using (ButtonControl button = new ButtonControl { DisplayName = "Gate" })
            {
                SystemConnector connector = new SystemConnector("127.0.0.1", controller.Port);
                button.Connector = connector;
                button.Refresh();
                // No refresh has run yet, so the button starts on its offline image even though
                // the controller is listening.
                Assert.Same(button.OfflineImage, Picture(button).Image);

                // One successful read marks the button Online, and its picture switches to
                // DefaultImage.
                connector.RefreshControllerRegisters();
                Assert.True(button.Online);
                Assert.Same(button.DefaultImage, Picture(button).Image);

                // Ending the controller inside the using block makes the next read fail, which
                // turns the button back to offline and its offline image.
                controller.Dispose();
                connector.RefreshControllerRegisters();
                Assert.False(button.Online);
                Assert.Same(button.OfflineImage, Picture(button).Image);
            }
        }

        [Fact]
        public void RegisterControlsOnOneConnectorShowTheFirstReadAndAChange()
        {
            using (ControllerStandIn controller = new ControllerStandIn())
            {
                SystemConnector connector = new SystemConnector("127.0.0.1", controller.Port);
                // Four symbols on one connector, as 016's map has; each attaches and asks for a read.
                RegisterControl[] registers = Enumerable.Range(5, 4).Select(i => new RegisterControl { Index = (byte)i }).ToArray();
                foreach (RegisterControl register in registers)
                {
                    // Value 9 is given the text Open; the label check further down expects that
                    // text on the control that reads 9.
                    register.ValueSettings.Add(new RegisterValueSetting(9, "Open", null));
                    register.Connector = connector;
                }
                // The first read shows each register's 0, all registers being 0 as before any read.
                Assert.All(registers, r => Assert.Equal((byte?)0, r.Value));

                // The expected sequence ties controller slot 7 to the fourth control, whose Index
                // is 8; the other three stay at 0.
                controller.Registers[7] = 9;
                connector.RefreshControllerRegisters();
                Assert.Equal(new byte?[] { 0, 0, 0, 9 }, registers.Select(r => r.Value));
                Assert.Contains(registers[3].Controls.OfType<Label>(), l => l.Text.EndsWith("Open"));
                // The registers are not in a using block, so each is disposed here while the
                // controller still runs.
                foreach (RegisterControl register in registers)
                    register.Dispose();
            }
        }

        [Fact]
        public void NetworkModuleShowsItsReadersState()
        {
            using (ControllerStandIn controller = new ControllerStandIn())
            using (NetworkModuleControl module = new NetworkModuleControl())
            {
                controller.Readers[2].Bits = 1; // input 1 on
                SystemConnector connector = new SystemConnector("127.0.0.1", controller.Port);
                // The read must come before StatusChanged so that NetworkReaders[2] carries the
                // reader's bits and online state.
                connector.RefreshControllerRegisters();
                SoundTypes sound = SoundTypes.None;
                // The Online sound is set before the status call; the handler keeps only requests
                // raised by this module, so sounds from other senders are ignored.
                module.CommunicationSoundSetting.Online = SoundTypes.Information;
                module.OnSoundRequest += (s, t) => { if (s == module) sound = t; };

                // StatusChanged is called as an event handler would be, with reader 2 as sender.
                module.StatusChanged(connector.NetworkReaders[2], System.EventArgs.Empty);

                Assert.Equal(module.CommunicationColorSetting.OnlineBackgroundColor, module.BackColor);
                // Find with true searches nested children, and Single fails if the name is missing
                // or appears twice.
                InputControl input1 = (InputControl)module.Controls.Find("inputControl1", true).Single();
                Assert.Equal(IOStatuses.On, input1.Status);
                Assert.Equal(input1.ColorSetting.OnBackgroundColor, input1.BackColor);
                Assert.Equal(SoundTypes.Information, sound);

                // Once reader 2 is offline, the module shows its lost colour and the input becomes
                // Offline rather than Off.
                controller.Readers[2].Online = false;
                connector.RefreshControllerRegisters();
                module.StatusChanged(connector.NetworkReaders[2], System.EventArgs.Empty);
                Assert.Equal(module.CommunicationColorSetting.LostBackgroundColor, module.BackColor);
                Assert.Equal(IOStatuses.Offline, input1.Status);
            }
        }

        [Fact]
        public void NetworkModuleShowsATamperOnlyWhileTheReaderReportsIt()
        {
            using (ControllerStandIn controller = new ControllerStandIn())
            using (NetworkModuleControl module = new NetworkModuleControl())
            {
                SystemConnector connector = new SystemConnector("127.0.0.1", controller.Port);
                // The same tamper control is checked in both states, so the second assertion shows
                // it follows the reader.
                TamperControl tamper = (TamperControl)module.Controls.Find("tamperControl", true).Single();

                controller.Readers[2].Bits = 16; // tamper
                connector.RefreshControllerRegisters();
                module.StatusChanged(connector.NetworkReaders[2], System.EventArgs.Empty);
                Assert.Equal(IOStatuses.On, tamper.Status);

                // With the bits cleared, the next read and status call turn the tamper Off, so it
                // is not held from the earlier state.
                controller.Readers[2].Bits = 0;
                connector.RefreshControllerRegisters();
                module.StatusChanged(connector.NetworkReaders[2], System.EventArgs.Empty);
                Assert.Equal(IOStatuses.Off, tamper.Status);
            }
        }
    }
}
