/*
 * Runs pump-driver logic that needs no pump attached. Common.CDecode turns escaped command text
 * into bytes, and CEncode writes those bytes back as the same text. The tests also check the dose
 * arithmetic of the IVEKPump, SciLogPump, IVEKAccuvert and IMeasure drivers, and the error and
 * status seen when the serial port has no device behind it. Every driver is built with the same
 * three constructor arguments.
 */
using Solsalio.Client.Pump;
using Xunit;

namespace Solsalio.Tests
{
    using Common = Solsalio.Common.Common;

    /// <summary>
    /// What the pump drivers (Solsalio.Client.Pump) send and reckon without a pump attached: the C-style command
    /// text they turn into port bytes (Solsalio.Common Common.CDecode/CEncode), and the dose arithmetic
    /// (mg to volume, strokes, what a partial dose still owes).
    /// </summary>
    public class Part013PumpTests
    {
        [Theory]
        [InlineData("P\r", new byte[] { 0x50, 0x0D }, @"P\r")]
        [InlineData("V12.5\r", new byte[] { 0x56, 0x31, 0x32, 0x2E, 0x35, 0x0D }, @"V12.5\r")]
        [InlineData(@"\x02RUN\x03", new byte[] { 0x02, 0x52, 0x55, 0x4E, 0x03 }, @"\x02RUN\x03")]
        [InlineData(@"\a\t\n", new byte[] { 0x07, 0x09, 0x0A }, @"\a\t\n")]
        [InlineData(@"A\\B", new byte[] { 0x41, 0x5C, 0x42 }, @"A\\B")]
        public void A_command_text_becomes_the_port_bytes_and_is_logged_back_the_same(string command, byte[] bytes, string logged)
        {
            // CDecode turns each escape such as \r, \xNN or \\ into a single byte. CEncode on the
            // next lines writes each byte back in the same escaped form, which is the text that
            // gets logged.
            byte[] sent = Common.CDecode(command);

            Assert.Equal(bytes, sent);
            Assert.Equal(logged, Common.CEncode(sent));
        }

        [Theory]
        [InlineData(@"AB\x4", new byte[] { 0x41, 0x42 })]
        [InlineData(@"AB\", new byte[] { 0x41, 0x42 })]
        public void A_cut_off_escape_at_the_end_is_dropped(string command, byte[] bytes)
        {
            // A \x with only one hex digit left, or a lone backslash at the end, produces no byte.
            // The text before it is kept.
            Assert.Equal(bytes, Common.CDecode(command));
        }

        [Theory]
        [InlineData(50, 20, 25)]
        [InlineData(50, 10, 50)]
        [InlineData(7.5, 100, 0.75)]
        public void The_volume_for_a_dose_is_its_mgs_over_a_tenth_of_the_strength(double mgs, double mgPerMl, double volume)
        {
            // volume = mgs / (mgPerMl / 10). For example, 50 mg at 20 gives 50 / 2 = 25, and 7.5
            // mg at 100 gives 7.5 / 10 = 0.75. Both drivers are compared to six decimal places.
            Assert.Equal(volume, new IVEKPump("127.0.0.1", 1, "ws").CalculateVolume(mgs, mgPerMl), 6);
            Assert.Equal(volume, new SciLogPump("127.0.0.1", 1, "ws").CalculateVolume(mgs, mgPerMl), 6);
        }

        [Theory]
        [InlineData(50, 10, 50)]
        [InlineData(50, 20, 50)]
        [InlineData(12.5, 5, 12.5)]
        public void The_accuvert_pumps_a_tenth_of_a_ml_a_stroke(double volume, double mgPerMl, double strokes)
        {
            // Strokes equal the volume whatever the strength: 50 at either 10 or 20 gives 50, and
            // 12.5 gives 12.5.
            Assert.Equal(strokes, new IVEKAccuvert("127.0.0.1", 1, "ws").CalculateStrokes(volume, mgPerMl), 6);
        }

        [Theory]
        [InlineData(30, 50, 10, 20)]
        [InlineData(50, 50, 10, 0)]
        [InlineData(10, 50, 20, 80)]
        public void A_partial_accuvert_dose_owes_the_strokes_not_given(int totalizer, double volume, double mgPerMl, double owed)
        {
            // Owed = (volume - totalizer) × mgPerMl / 10. For example, (50 - 30) × 10 / 10 = 20
            // and (50 - 10) × 20 / 10 = 80, while a totalizer already at 50 owes 0.
            Assert.Equal(owed, new IVEKAccuvert("127.0.0.1", 1, "ws").calcMgsStillNeededForPartialDose(totalizer, volume, mgPerMl), 6);
        }

        [Theory]
        [InlineData(10, 4, 6)]
        [InlineData(10, 12, -2)]
        public void A_partial_weighed_dose_owes_the_mgs_not_given(double requested, double dispensed, double owed)
        {
            // Owed is requested minus dispensed, and goes negative when more was given: 10 - 12 =
            // -2.
            Assert.Equal(owed, new IMeasure("127.0.0.1", 1, "ws").calcMgsStillNeededForPartialDose(requested, dispensed, 10));
        }
        [Fact]
        public void Without_the_pump_on_its_port_a_reading_fails_as_a_TortaraException()
        {
            var pump = new IVEKAccuvert("127.0.0.1", 1, "ws");
            // A port name with no device behind it, so every read the driver makes fails.
            pump.Initialize(new System.IO.Ports.SerialPort("/dev/ttyNOPUMP"), Solsalio.Common.MethEnumerators.PumpModes.Standard);

            // The port's IOException comes back as the InnerException of a TortaraException.
            var ex = Assert.Throws<Tortara.Framework.ExceptionManagement.TortaraException>(() => pump.GetCurrentTotalizerValue());
            Assert.IsAssignableFrom<System.IO.IOException>(ex.InnerException);
        }

        [Fact]
        public void A_ThermoFLite_is_ready_only_when_its_status_says_Ready()
        {
            var pump = new ThermoFLite("127.0.0.1", 1, "ws");
            // off the port the status reply is empty: busy
            pump.Initialize(new System.IO.Ports.SerialPort("/dev/ttyNOPUMP"), Solsalio.Common.MethEnumerators.PumpModes.Disabled);

            // PumpIsReady follows the status and is true only when the status is Ready.
            Assert.Equal(Solsalio.Common.MethEnumerators.PumpStatuses.Busy, pump.GetStatusId());
            Assert.False(pump.PumpIsReady);
        }
    }
}
