/*
 * Checks SmartGPIO from the outside in three ways. Property writes must reach the board and read
 * back. Port watches must deliver each change as an event on the test's own thread and stop
 * promptly. Edge detection must compare each value against the last one it saw. Each test builds
 * its own SmartGPIO in a using block and first sets the port data to a known value, so watches and
 * detections start from a fixed state. Waits for asynchronous events go through Board.PumpUntil,
 * and its bool result is asserted so that a change that never arrives fails the test.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Xunit;
using static CalnoRix.SmartGPIO;

namespace CalnoRix.Tests
{
    public class SmartGPIOTests
    {
        [Fact]
        public void DirectionsOfAWholePortAndOfSinglePinsReachTheBoard()
        {
            using (var gpio = new SmartGPIO())
            {
                // Tracing starts only after construction, so Board.Calls() holds just the four
                // writes below, in the order they were made.
                Board.StartTrace();
                gpio.PORTADIRS = 0xF0;
                gpio.PORTBDIR3 = PORTDIRS.OUTPUT;
                gpio.PORTEDIR0 = PORTDIRS.OUTPUT;
                gpio.PORTHDIR3 = PORTDIRS.OUTPUT;

                // A whole-port direction passes its byte unchanged (0xF0 is 240). Each single-pin
                // direction becomes a bit call with the pin number and 1 for OUTPUT, in the same
                // form for ports B, E and H.
                Assert.Equal(new[] { "SetPortACfg(240)", "SetPortBBitCfg(3,1)", "SetPortEBitCfg(0,1)", "SetPortHBitCfg(3,1)" }, Board.Calls());
                // Directions read back as written, both for the whole port and for a single pin.
                Assert.Equal(0xF0, gpio.PORTADIRS);
                Assert.Equal(PORTDIRS.OUTPUT, gpio.PORTHDIR3);
            }
        }

        [Fact]
        public void DataAndSingleBitsWrittenReadBack()
        {
            using (var gpio = new SmartGPIO())
            {
                gpio.PORTCDATAS = 0x5A;
                gpio.PORTDDATAS = 0;
                gpio.PORTDDATA7 = true;
                gpio.PORTADATAS = 0;
                gpio.PORTADATA1 = true;

                // 0x5A is 0101 1010, so bit 1 reads true and bit 2 reads false.
                Assert.Equal(0x5A, gpio.PORTCDATAS);
                Assert.True(gpio.PORTCDATA1);
                Assert.False(gpio.PORTCDATA2);
                // Port D was cleared before bit 7 was set, so bit 7 is its only set bit and the
                // whole port must read 0x80.
                Assert.Equal(0x80, gpio.PORTDDATAS);
                Assert.True(gpio.PORTDDATA7);
                Assert.Equal(0x02, gpio.PORTADATAS);

                gpio.PORTDDATA7 = false;
                // Clearing bit 7 again must bring the whole port back to 0.
                Assert.Equal(0, gpio.PORTDDATAS);
            }
        }

        [Fact]
        public void AStartedWatchRaisesEachChangeOnTheCreatingThreadUntilStopped()
        {
            using (var gpio = new SmartGPIO())
            {
                // A start value of zero means both writes below are changes that the watch must
                // report.
                gpio.PORTADATAS = 0;
                var seen = new List<int>();
                int eventThread = 0;
                // The handler records the value carried by the event and the thread it runs on.
                // The event args must be cast to PORTDataEvtArgs to reach the value.
                gpio.EvtPortADatasChange += (sender, e) =>
                {
                    seen.Add(((PORTDataEvtArgs)e).iPortDatas);
                    eventThread = Thread.CurrentThread.ManagedThreadId;
                };

                gpio.PortAWatchStart();
                Assert.True(gpio.IsPortAWatchStart);
                gpio.PORTADATAS = 0x11;
                Assert.True(Board.PumpUntil(() => seen.Count == 1));
                gpio.PORTADATAS = 0x22;
                Assert.True(Board.PumpUntil(() => seen.Count == 2));
                // Waits with a predicate that never holds, so any extra or repeated event has the
                // chance to land in seen before the stop.
                Board.PumpUntil(() => false, 100);

                // Stopping must return within a second, so a watch that does not end promptly
                // fails here.
                Stopwatch stopping = Stopwatch.StartNew();
                gpio.PortAWatchStop();
                Assert.True(stopping.ElapsedMilliseconds < 1000);
                Assert.False(gpio.IsPortAWatchStart);
                Assert.Equal(new[] { 0x11, 0x22 }, seen);
                // The events ran on the test's own thread, the one that created the SmartGPIO.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, eventThread);

                // A change made after the stop must raise nothing, so seen keeps its two entries.
                gpio.PORTADATAS = 0x33;
                Board.PumpUntil(() => false, 100);
                Assert.Equal(2, seen.Count);
            }
        }

        [Fact]
        public void AStopWithoutAStartDoesNotKeepTheNextWatchFromRunning()
        {
            using (var gpio = new SmartGPIO())
            {
                gpio.PORTGDATAS = 0;
                int changes = 0;
                gpio.EvtPortGDatasChange += (sender, e) => changes++;
                // Stop is called before any start, and the start that follows must still run its
                // watch.
                gpio.PortGWatchStop();

                gpio.PortGWatchStart();
                gpio.PORTGDATAS = 1;
                Assert.True(Board.PumpUntil(() => changes == 1));
                gpio.PortGWatchStop();
            }
        }

        [Fact]
        public void CaptureHandsEveryPostedValueToTheHandlerInOrder()
        {
            using (var gpio = new SmartGPIO())
            {
                gpio.PORTBDATAS = 0;
                var captured = new List<int>();
                // The capture handler receives the plain int. The lock is there because the
                // handler may run on another thread than the one whose predicate reads captured.
                gpio.EvtPortBDatasChangeCapture += value => { lock (captured) captured.Add(value); };
                // Nothing is queued before the watch starts.
                Assert.Equal(0u, gpio.GetPortBQueueWaitingCount());

                gpio.PortBWatchStart();
                // The five writes follow each other with no pause, so each must be handed over on
                // its own and in order, not merged into the latest value.
                for (int value = 1; value <= 5; value++)
                    gpio.PORTBDATAS = value;

                Assert.True(Board.PumpUntil(() => { lock (captured) return captured.Count == 5; }));
                // Once the handler has seen all five values, the waiting queue must be back to
                // zero.
                Assert.Equal(0u, gpio.GetPortBQueueWaitingCount());
                gpio.PortBWatchStop();
                Assert.False(gpio.IsPortBWatchStart);
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, captured);
            }
        }

        [Fact]
        public void DetectionComparesWithTheLastSeenValue()
        {
            using (var gpio = new SmartGPIO())
            {
                // Initializing detection here makes 0x0F the last seen value of port E.
                gpio.PORTEDATAS = 0x0F;
                gpio.PortDetection_Initialize(PORTID.PORTE);

                // 0x0F to 0x1F raises only bit 4, so HighActive gives PIN4, and 0x1F is then the
                // last seen value. 0x1F to 0x1E drops bit 0, giving PIN0. 0x1E to 0x9F differs in
                // bits 0 and 7 (XOR 0x81), so LevelChange gives both.
                Assert.Equal(PORTPIN.PIN4, gpio.PortDetection(PORTID.PORTE, TRIGGERMODE.HighActive, 0x1F));
                Assert.Equal(PORTPIN.PIN0, gpio.PortDetection(PORTID.PORTE, TRIGGERMODE.LowActive, 0x1E));
                Assert.Equal(PORTPIN.PIN0 | PORTPIN.PIN7, gpio.PortDetection(PORTID.PORTE, TRIGGERMODE.LevelChange, 0x9F));

                // Without a value given, the port is read from the board.
                gpio.PORTEDATAS = 0x1F;
                // The last seen value is 0x9F and the board holds 0x1F, so only bit 7 fell.
                Assert.Equal(PORTPIN.PIN7, gpio.PortDetection(PORTID.PORTE, TRIGGERMODE.LowActive));
            }
        }

        [Fact]
        public void TriggerPinsFireOnlyWhenAllOfThemChangeTheWayTheModeAsks()
        {
            using (var gpio = new SmartGPIO())
            {
                gpio.PORTFDATAS = 0;
                gpio.PortDetection_Initialize(PORTID.PORTF);
                PORTPIN pins = PORTPIN.PIN1 | PORTPIN.PIN2;

                // From 0, only pin 1 of the two trigger pins goes high, so nothing fires.
                Assert.Equal(PORTPIN.ZERO, gpio.PortDetection(PORTID.PORTF, TRIGGERMODE.HighActive, 0x02, pins));
                // At 0x06 both trigger pins are high, and the whole trigger mask comes back.
                Assert.Equal(pins, gpio.PortDetection(PORTID.PORTF, TRIGGERMODE.HighActive, 0x06, pins));
                // 0x00 drops both trigger pins, so LowActive fires with the mask.
                Assert.Equal(pins, gpio.PortDetection(PORTID.PORTF, TRIGGERMODE.LowActive, 0x00, pins));

                // A level change that misses a trigger pin is none, and the new value is kept.
                Assert.Equal(PORTPIN.ZERO, gpio.PortDetection(PORTID.PORTF, TRIGGERMODE.LevelChange, 0x02, pins));
                // Because 0x02 was kept, the step to 0x04 flips both pin 1 and pin 2 and the
                // change fires. Had 0 been kept, only pin 2 would have changed.
                Assert.Equal(pins, gpio.PortDetection(PORTID.PORTF, TRIGGERMODE.LevelChange, 0x04, pins));
            }
        }
    }
}
