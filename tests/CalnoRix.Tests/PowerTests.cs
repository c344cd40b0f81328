/*
 * xUnit tests for the battery, sound, watchdog and input-counter wrappers, and for the loader's
 * board check. Environment variables such as CALNORIX_BATTERY_VOLTAGE and CALNORIX_COUNTER_RATE
 * set what the stub board reports, and Board.StartTrace records the calls it receives. The
 * watchdog tests depend on whether the test thread pumps window messages while it waits.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;
using static CalnoRix.SmartInputCounter;

namespace CalnoRix.Tests
{
    public class PowerTests
    {
        [Fact]
        public void BatteryVoltageAndPercentWithinItsLimits()
        {
            using (var battery = new SmartBattery())
            {
                // The reported voltage follows this variable, so GetBatteryVoltage is expected to
                // return 11.5 unchanged.
                Environment.SetEnvironmentVariable("CALNORIX_BATTERY_VOLTAGE", "11.5");
                Environment.SetEnvironmentVariable("CALNORIX_EXT_DC", "1");
                Board.StartTrace();
                // Each limit setter sends both limits. Setting the maximum first therefore sends a
                // minimum of 0, as the first trace entry shows.
                battery.MaxVoltage = 12.6;
                battery.MinVoltage = 10.4;
                battery.OffsetVoltage = 0.3;

                Assert.Equal(11.5, battery.GetBatteryVoltage());
                // 50 follows from (11.5 − 10.4) / (12.6 − 10.4) = 1.1 / 2.2 = 0.5.
                Assert.Equal(50, battery.GetBatteryPercent());
                Assert.True(battery.IsExtDCPowerIN());
                battery.PowerOFF();
                Assert.Equal(new[] { "SetBatteryVoltageLimit(12.6,0)", "SetBatteryVoltageLimit(12.6,10.4)", "SetExtDCPowerInOffsetVoltage(0.3)",
                    "GetBatteryVoltage1()", "GetBatteryPercent()", "IsExtDCPowerIN()", "PowerOFF()" }, Board.Calls());
            }
        }

        [Fact]
        public void SoundPlaysAnExistingFileUntilPausedOrStopped()
        {
            using (var sound = new SmartSound())
            {
                // GetTempFileName creates an empty file, so this path exists, while the ".missing"
                // suffix gives a path that does not exist.
                string file = Path.GetTempFileName();
                sound.PlayFilePath = file + ".missing";
                Assert.False(sound.Play());
                Assert.False(sound.IsPlay());

                sound.PlayFilePath = file;
                Assert.True(sound.Play());
                Assert.True(sound.IsPlay());
                // Pause clears the playing state, and a later Play resumes and returns true again.
                // Stop also returns true and clears the playing state.
                sound.Pause();
                Assert.False(sound.IsPlay());
                Assert.True(sound.Play());
                Assert.True(sound.Stop());
                Assert.False(sound.IsPlay());
            }
        }

        [Fact]
        public void VolumeStepsStayWithinTheRange()
        {
            using (var sound = new SmartSound())
            {
                // Volume is unsigned, so a step below zero stops at 0 instead of wrapping: 1000 −
                // 600 = 400, then 400 − 600 clamps to 0.
                sound.Volume = 1000;
                sound.UpDownVolumeStep = 600;
                sound.DownStepVolume();
                Assert.Equal(400ul, sound.Volume);
                sound.DownStepVolume();
                Assert.Equal(0ul, sound.Volume);

                // 65000 + 600 exceeds 65535 and is clamped to 65535. Assigning 70000 directly is
                // clamped the same way.
                sound.Volume = 65000;
                sound.UpStepVolume();
                Assert.Equal(65535ul, sound.Volume);
                sound.Volume = 70000;
                Assert.Equal(65535ul, sound.Volume);
            }
        }

        [Fact]
        public void WatchdogRebootsTheBoardWhenTheUiThreadStopsTicking()
        {
            // The test thread then blocks in a 3.5 s sleep and pumps no messages, so the UI-side
            // tick never runs. The watchdog is expected to raise its event and send Reboot() to
            // the board.
            using (var watchdog = new SmartWatchDog { RebootInterval = 1 })
            {
                bool timedOut = false;
                watchdog.OnTimeOutEvent += (sender, e) => timedOut = true;
                Board.StartTrace();
                watchdog.Start();
                Thread.Sleep(3500);

                Assert.True(timedOut);
                Assert.Contains("Reboot()", Board.Calls());
                // Its thread has ended: a stop returns at once.
                Assert.True(System.Threading.Tasks.Task.Run(watchdog.Stop).Wait(2000));
            }
        }

        [Fact]
        public void WatchdogStopsWhileTheUiThreadTicks()
        {
            using (var watchdog = new SmartWatchDog { RebootInterval = 1 })
            {
                bool timedOut = false;
                watchdog.OnTimeOutEvent += (sender, e) => timedOut = true;
                Board.StartTrace();
                // Stop on a watchdog that has not been started must also return within 2 s.
                Assert.True(System.Threading.Tasks.Task.Run(watchdog.Stop).Wait(2000));
                watchdog.Start();
                // The condition is never true, so this pumps messages for the full 3 s, and the UI
                // ticks keep the watchdog from timing out.
                Board.PumpUntil(() => false, 3000);
                watchdog.Stop();

                Assert.False(timedOut);
                Assert.DoesNotContain("Reboot()", Board.Calls());
            }
        }

        [Fact]
        public void HardwareWatchdogFlagIsKeptInTheRegistry()
        {
            using (var watchdog = new SmartWatchDog())
            {
                // The flag is set and read back in both states, so a value stuck at either true or
                // false would fail.
                watchdog.SetHardwareWatchEnable(true);
                Assert.True(watchdog.GetHardwareWatchEnable());
                watchdog.SetHardwareWatchEnable(false);
                Assert.False(watchdog.GetHardwareWatchEnable());
            }
        }

        [Fact]
        public void AnInputCounterInUseCountsPausesAndResets()
        {
            // Sets the counting rate before the counters exist. About 100 ms later, the count is
            // expected to lie between 50 and 1000.
            Environment.SetEnvironmentVariable("CALNORIX_COUNTER_RATE", "1000");
            using (var counters = new SmartInputCounter())
            {
                CInputCounterA1 counter = counters.InputCounterA1;
                counter.PortMode = PORTMODES.Used;
                counter.CounterDataWidth = DATAWIDTH._32BIT;
                Assert.Equal(PORTMODES.Used, counter.PortMode);
                Assert.True(counter.GetFirmwareVersion() > 0);

                Thread.Sleep(100);
                ulong counted = counter.CounterPin1;
                Assert.InRange(counted, 50ul, 1000ul);
                Assert.True(counter.EncoderCounterCh1 > 0);

                // A paused pin keeps its count across 50 ms, and after RunCounterPin2 the count
                // grows again.
                counter.PauseCounterPin2();
                ulong paused = counter.CounterPin2;
                Thread.Sleep(50);
                Assert.Equal(paused, counter.CounterPin2);
                counter.RunCounterPin2();
                Thread.Sleep(50);
                Assert.True(counter.CounterPin2 > paused);

                // The width changes to 64 bits before the resets, and each reset brings its count
                // below the earlier reading.
                counter.CounterDataWidth = DATAWIDTH._64BIT;
                counter.ResetCounterPin1();
                Assert.True(counter.CounterPin1 < counted);
                counter.ResetEncoderCounterCh1();
                Assert.True(counter.EncoderCounterCh1 < 50);

                // Status is expected to be true for even a tiny positive rate and false at a rate
                // of 0.
                Environment.SetEnvironmentVariable("CALNORIX_COUNTER_RATE", "0.001");
                Assert.True(counter.StatusCounterPin1);
                Environment.SetEnvironmentVariable("CALNORIX_COUNTER_RATE", "0");
                Assert.False(counter.StatusCounterPin2);
            }
        }

        [Fact]
        public void AnInputCounterNotInUseAnswersZero()
        {
            using (var counters = new SmartInputCounter())
            {
                CInputCounterB2 counter = counters.InputCounterB2;
                // NotUsed makes every reading zero, including the firmware version, and the pin
                // status false.
                counter.PortMode = PORTMODES.NotUsed;
                Assert.Equal(PORTMODES.NotUsed, counter.PortMode);
                Assert.Equal(0ul, counter.CounterPin1);
                Assert.Equal(0, counter.GetFirmwareVersion());
                Assert.False(counter.StatusCounterPin1);
            }
        }

        [Fact]
        public void TheBoardCheckPassesOnACompatibleBoard()
        {
            // This passes only where the device answers both identifier requests with the expected
            // strings. That same check then lets ExtractHardwareDll reach its write and return
            // Success.
            Assert.True(CalnoRixLoader.NativeLoader.CheckCalnoRixVersion());
            Assert.Equal(CalnoRixLoader.NativeLoader.LoadResult.Success, CalnoRixLoader.NativeLoader.ExtractHardwareDll());
        }
    }
}
