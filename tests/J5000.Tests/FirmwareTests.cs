extern alias Status;
extern alias Updater;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DevComponents.DotNetBar;
using Status::StatusJ5000;
using Updater::SWFWUpdater;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("J5000.Tests.FirmwareLast", "J5000.Tests")]

namespace J5000.Tests
{
    /// <summary>
    /// SWFWUpdater and StatusJ5000's testing form sending firmware. After each file the program
    /// waits minutes for the printer and then ends on the UI thread, so these tests stop once the
    /// file reached the printer and run last, after every other dialog.
    /// </summary>
    public class FirmwareTests
    {
        private readonly string _link = "-updatelink" + StandIns.UpdateLink();

        [Fact]
        public void Update_sends_the_main_firmware_to_the_printer_by_TCP()
        {
            string address = StandIns.StartPrinter("J5000 Main", 5);
            Form1 form = UpdaterTests.Run(_link, "-swver2.4.0", "-fwprinterJ5000 Main", "-mainfwverJPFZFN1404AR", "-fwver3.13", "-pgaver28", "-ethernetTrue");
            UpdaterTests.ClickUpdate(form);
            StandIns.WaitFor(() => StandIns.Value(address, "/DevMgmt/ProductConfigDyn.xml", "Revision") == "JPFZFN1405AR", 60);
            // The update's own waits for the printer last minutes: the test stops here
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void Update_sends_the_PGA_firmware_through_the_helper()
        {
            string address = StandIns.StartPrinter("J5000 PGA", 7);
            Form1 form = UpdaterTests.Run(_link, "-swver2.4.0", "-fwprinterJ5000 PGA", "-mainfwverJPFZFN1405AR", "-fwver3.13", "-pgaver27", "-ethernetTrue");
            UpdaterTests.ClickUpdate(form);
            // VersionPGA is byte 35 of the Torlafen record
            StandIns.WaitFor(() => StandIns.Value(address, "/DevMgmt/ProductConfigDyn.xml", "TorlafenStatus").Substring(70, 2) == "1C", 60);
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void The_testing_form_sends_a_firmware_file_by_TCP_and_answers_while_the_printer_installs_it()
        {
            string address = StandIns.StartPrinter("J5000 Testing FW", 15);
            FormMain form = StatusTests.Open("J5000 Testing FW");
            FormTesting testing = StatusTests.OpenTesting(form);

            string firmware = Path.Combine(StandIns.Folder, "J5000.ful");
            File.WriteAllText(firmware, "J5000 FIRMWARE MAIN JPFZFN1405AR\n");
            StatusTests.SendDirect(testing, firmware);
            StandIns.WaitFor(() => StandIns.Value(address, "/DevMgmt/ProductConfigDyn.xml", "Revision") == "JPFZFN1405AR");
            // The three minutes for the printer pass with the send buttons off, the window answering
            Task<bool> sendOff = Task.Run(() => StandIns.On(testing, () => !StandIns.Field<ButtonX>(testing, "buttonX_sendFileHP").Enabled));
            Assert.True(sendOff.Wait(5000) && sendOff.Result);
            StandIns.On(form, form.Close);
        }
    }

    public class FirmwareLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName.Contains(nameof(FirmwareTests)));
        }
    }
}
