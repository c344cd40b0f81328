/*
 * xUnit tests that drive the I2C bus, DAC and PWM wrappers against the stub board. They check both
 * the bytes read back over the bus and the ordered calls recorded in the board's trace. ReadBack
 * is the shared helper that reads bytes back from an address after they were written.
 */
using System.Linq;
using Xunit;
using static CalnoRix.SmartDAC;

namespace CalnoRix.Tests
{
    public class BusTests
    {
        /// <summary>
        /// Setting the low address bit, the I2C read flag, turns 0xA0 into 0xA1. Each byte is read
        /// with an acknowledge, and the transfer ends with a stop.
        /// </summary>
        static byte[] ReadBack(SmartIIC bus, byte address, int count)
        {
            bus.Start_Signal();
            bus.Write_Byte((byte)(address | 1));
            byte[] bytes = Enumerable.Range(0, count).Select(i => bus.Read_Byte(SmartIIC.ACKSIG.ACK)).ToArray();
            bus.Stop_Signal();
            return bytes;
        }

        [Fact]
        public void ATransferWrittenToAnAddressIsReadBackFromIt()
        {
            using (var bus = new SmartIIC())
            {
                bus.Initial();
                bus.Speed = 5;
                Assert.Equal(5, bus.Speed);
                bus.Start_Signal();
                // Write_Byte returns true when the byte is acknowledged. The address goes first
                // with its read bit clear, followed by two data bytes.
                Assert.True(bus.Write_Byte(0xA0));
                Assert.True(bus.Write_Byte(0x12));
                Assert.True(bus.Write_Byte(0x34));
                bus.Stop_Signal();

                Assert.Equal(new byte[] { 0x12, 0x34 }, ReadBack(bus, 0xA0, 2));
            }
        }

        [Fact]
        public void DacOutputPutsTheChannelAddressAndTheValueOnTheBus()
        {
            using (var dac = new SmartDAC())
            using (var bus = new SmartIIC())
            {
                // The trace starts after construction, so only the calls made by DAC_OutPut are
                // compared.
                Board.StartTrace();
                dac.DAC_OutPut(0x0123);
                // 0x0123 goes out as address 0x98 for the default channel, followed by the high
                // byte 0x01 and then the low byte 0x23.
                Assert.Equal(new[] { "StartSignal()", "WriteByte(0x98)", "WriteByte(0x01)", "WriteByte(0x23)", "StopSignal()" }, Board.Calls());
                Assert.Equal(new byte[] { 0x01, 0x23 }, ReadBack(bus, 0x98, 2));

                // Selecting channel 2 moves the address to 0x9A, and ChannelSelect keeps that
                // choice.
                dac.DAC_OutPut(DACOUTCHANNEL.DAC_CHANNEL2, 0x0456);
                Assert.Equal(DACOUTCHANNEL.DAC_CHANNEL2, dac.ChannelSelect);
                Assert.Equal(new byte[] { 0x04, 0x56 }, ReadBack(bus, 0x9A, 2));

                // The two-value overload sends the first value to 0x98 and the second to 0x9A.
                dac.DAC_OutPut(0x0A0B, 0x0C0D);
                Assert.Equal(new byte[] { 0x0A, 0x0B }, ReadBack(bus, 0x98, 2));
                Assert.Equal(new byte[] { 0x0C, 0x0D }, ReadBack(bus, 0x9A, 2));
            }
        }

        [Fact]
        public void PwmSettingsAndStartStopReachTheBoard()
        {
            using (var pwm = new SmartPWM())
            {
                Board.StartTrace();
                pwm.SetCarryFrequency1(SmartPWM.CLOCKDIVIDER.DIVIDE4, 3, 1000);
                pwm.DutyRate1 = 25.5;
                pwm.Polarity1 = SmartPWM.POLARITY.LOWACTIVE;
                pwm.Polarity2 = SmartPWM.POLARITY.HIGHACTIVE;
                pwm.DeadTime = 7;
                pwm.StartPWM1();
                pwm.StopPWM1();
                pwm.ReleasePWM();

                // DIVIDE4 reaches the board as 2, placed after the prescaler 3. LOWACTIVE is sent
                // as 1 and HIGHACTIVE as 0, and ReleasePWM arrives as PWMRestore().
                Assert.Equal(new[] { "SetPWMCarryFreq1(3,2,1000)", "SetPWMDutyRate1(25.5)", "SetPWMPolarity1(1)", "SetPWMPolarity2(0)",
                    "SetPWMDeadTime(7)", "Start_PWM1()", "Stop_PWM1()", "PWMRestore()" }, Board.Calls());
                Assert.Equal(3, pwm.PreScaler);
                Assert.Equal(1000u, pwm.PWMCounter1);
            }
        }
    }
}
