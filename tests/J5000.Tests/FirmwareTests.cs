extern alias Updater;
using System.Collections.Generic;
using System.Linq;
using Updater::SWFWUpdater;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("J5000.Tests.FirmwareLast", "J5000.Tests")]

namespace J5000.Tests
{
    /// <summary>
    /// SWFWUpdater sending firmware. After each file the update waits minutes for the printer and
    /// then ends on the UI thread, so these tests stop once the file reached the printer and run
    /// last, after every other dialog.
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
    }

    public class FirmwareLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName.Contains(nameof(FirmwareTests)));
        }
    }
}
