/*
 * Drives the status program's LX2000 printer library directly against printers started through
 * StandIns, each test under its own printer name and loopback address. GetState is the call that
 * refreshes the library's properties, so each command or file sent is followed by another GetState
 * before anything is checked. The one LX2000.Instance is shared by every test, and the assembly
 * attribute keeps the tests from running in parallel on it.
 */
extern alias Status;
using System;
using System.IO;
using System.Linq;
using Status::Utils;
using Status::VelveRa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace J5000.Tests
{
    /// <summary>
    /// The printer library as StatusJ5000 builds it, against a printer stand-in of its own.
    /// </summary>
    public class LX2000Tests
    {
        /// <summary>
        /// Shared singleton, so a value read here only belongs to this test after this test's own
        /// GetState call for its printer.
        /// </summary>
        private readonly LX2000 _lx2000 = LX2000.Instance;

        public LX2000Tests()
        {
            // xUnit builds a new instance for each test, so the trace source is set up again
            // before every test, logging to lx2000.log in the run's temporary folder.
            TracerST.Instance.SetupTraceSource("StatusJ5000", StandIns.Folder, "lx2000.log");
        }

        [Fact]
        public void GetState_reads_status_serial_firmware_ink_and_the_Torlafen_record()
        {
            // The serial given here comes back in two forms: as CN plus eight digits, 4711 giving
            // CN00004711, and as the first four bytes of the Torlafen record read as a UInt32.
            string address = StandIns.StartPrinter("J5000 State", 4711);

            Assert.Equal(PrinterState.Connected, _lx2000.GetState("J5000 State"));

            Assert.Equal("http://" + address, _lx2000.IP_Address);
            Assert.True(_lx2000.EthernetConnected);
            Assert.Equal("calibrationRequired", _lx2000.PrinterStatus);
            Assert.Equal(HpError.CalibrationRequired, Assert.Single(_lx2000.CurrentHpErrorList));
            Assert.Equal("CN00004711", _lx2000.HpSerialNumber);
            Assert.Equal("FW Version:  JPFZFN1404AR  (2016-02-08)", _lx2000.HpFwVersion);
            Assert.Equal(100, _lx2000.CartridgeStatus.InkLevelMagenta);
            Assert.Equal("Syranex", _lx2000.CartridgeStatus.BrandBlack);
            TorlafenStatus status = _lx2000.TorlafenStatus;
            Assert.Equal(4711u, BitConverter.ToUInt32(status.TorlafenSerialNumber, 0));
            Assert.Equal(27, status.VersionPGA);
            Assert.Equal("3.12 2016-02", new string(status.VersionDate));
            Assert.Equal(TorlafenError.None, _lx2000.CurrentTorlafenError);
            Assert.True(_lx2000.PaperInPrinter);
            // The record's distances are byte-swapped 16-bit values; swapping gives 120 and 16,
            // the TOF and Horiz figures that the details window shows in StatusTests.
            Assert.Equal(120, Endian.SwapUInt16(status.TofDistance));
            Assert.Equal(16, Endian.SwapUInt16(status.HorizontalPosition));
        }

        [Fact]
        public void GetState_of_a_printer_the_list_lacks_is_offline_and_clears_the_status()
        {
            StandIns.StartPrinter("J5000 Known", 1);
            _lx2000.GetState("J5000 Known");

            // The name is not in the printer list, so GetState reports Offline and empties the
            // strings that the earlier call for J5000 Known had filled.
            Assert.Equal(PrinterState.Offline, _lx2000.GetState("J5000 Unknown"));
            Assert.Equal("", _lx2000.TorlafenStatusString);
            Assert.Equal("", _lx2000.IP_Address);
            // The retrying status read fails in the same way for a printer name missing from the
            // list.
            Assert.False(_lx2000.GetStatusWithRetry("J5000 Unknown"));
        }

        [Fact]
        public void Commands_files_clean_align_and_raw_data_each_change_what_the_printer_reports()
        {
            StandIns.StartPrinter("J5000 Writes", 2);
            _lx2000.GetState("J5000 Writes");

            // The properties only change when the state is read again, hence a GetState after each
            // write; the cover command adds CoverOpen and moves the record number to 1.
            Assert.True(_lx2000.SendCommand("cover open"));
            _lx2000.GetState("J5000 Writes");
            Assert.Contains(HpError.CoverOpen, _lx2000.CurrentHpErrorList);
            Assert.Equal(1, _lx2000.TorlafenStatus.RecordNumber);

            string command = Path.Combine(StandIns.Folder, "paper.txt");
            File.WriteAllText(command, "paper out");
            Assert.True(_lx2000.SendFile(command));
            _lx2000.GetState("J5000 Writes");
            Assert.False(_lx2000.PaperInPrinter);
            Assert.Equal(TorlafenError.PaperOut, _lx2000.CurrentTorlafenError);

            // A firmware file whose header carries PGA 28 raises the reported PGA version from 27
            // to 28.
            Assert.True(_lx2000.SendFile(Firmware("pga.brn", "PGA 28")));
            _lx2000.GetState("J5000 Writes");
            Assert.Equal(28, _lx2000.TorlafenStatus.VersionPGA);

            Assert.True(_lx2000.CleanPrintHead());
            _lx2000.GetState("J5000 Writes");
            Assert.True(_lx2000.CartridgeStatus.InkLevelCyan < 100);

            // Aligning clears CalibrationRequired and prints one page, so the page count reads 1
            // afterwards.
            Assert.True(_lx2000.AlignPrinter());
            _lx2000.GetState("J5000 Writes");
            Assert.DoesNotContain(HpError.CalibrationRequired, _lx2000.CurrentHpErrorList);
            Assert.Equal(1u, _lx2000.TotalPageCount);

            // The new main firmware version may only appear after several reads, so the state is
            // polled until it contains 1405; the date part of the expected text is today's date in
            // yyyy-MM-dd form.
            Assert.True(_lx2000.SendFileDirectTCP(Firmware("main.ful", "MAIN JPFZFN1405AR")));
            Assert.Equal("FW Version:  JPFZFN1405AR  (" + DateTime.Now.ToString("yyyy-MM-dd") + ")", StandIns.WaitFor(() =>
            {
                _lx2000.GetState("J5000 Writes");
                return _lx2000.HpFwVersion.Contains("1405") ? _lx2000.HpFwVersion : null;
            }));
        }

        [Fact]
        public void A_spooled_job_raises_the_page_count_and_gives_its_drop_counts()
        {
            StandIns.StartPrinter("J5000 Spool", 3);
            _lx2000.GetState("J5000 Spool");
            uint pages = _lx2000.TotalPageCount;

            Directory.CreateDirectory(StandIns.SpoolFolder("J5000 Spool"));
            // Form feeds split the file into three pages, so the count must rise by exactly 3, and
            // the drop counts are 3000 cyan and 5000 black drops per page plus 13.
            File.WriteAllText(Path.Combine(StandIns.SpoolFolder("J5000 Spool"), "labels.prn"), "one\ftwo\fthree");

            StandIns.WaitFor(() => _lx2000.GetState("J5000 Spool") == PrinterState.Connected && _lx2000.TotalPageCount == pages + 3);
            CartridgeDropCount drops = _lx2000.JobDropCounts;
            Assert.Equal(3 * 3000u + 13, drops.CyanJobDropCount);
            Assert.Equal(3 * 5000u + 13, drops.BlackJobDropCount);
        }

        /// <summary>
        /// A firmware image as the printer takes it: its first line names what it carries.
        /// </summary>
        internal static string Firmware(string fileName, string carries)
        {
            string path = Path.Combine(StandIns.Folder, fileName);
            // A header line of J5000 FIRMWARE and what it carries, then a line of 300 '#'
            // characters; the file goes into the run folder and its path is returned.
            File.WriteAllText(path, "J5000 FIRMWARE " + carries + "\n" + new string('#', 300) + "\n");
            return path;
        }
    }
}
