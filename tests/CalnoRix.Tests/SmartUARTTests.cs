/*
 * Tests SmartUART's check codes, frame building and frame reading against fixed byte strings. The
 * check-code and text tests need no port. The others first create a SerialLine, which links a
 * pseudo-terminal as COM1 in the working directory, and then an OpenUart instance on that port.
 * Every byte the UART writes can then be read back with line.Receive, and every byte sent with
 * line.Send reaches the UART's reader. Frames use STX 0x02 and ETX 0x03 unless a test changes
 * them. Received frames arrive asynchronously, so they are polled through Board.PumpUntil.
 */
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using static CalnoRix.SmartUART;

namespace CalnoRix.Tests
{
    public class SmartUARTTests
    {
        const byte STX = 0x02, ETX = 0x03;
        static readonly byte[] Digits = Encoding.ASCII.GetBytes("123456789");

        static byte[] Ascii(string text) { return Encoding.ASCII.GetBytes(text); }

        /// <summary>
        /// Builds STX, then the parts joined together, then ETX. Passing several parts lets a test
        /// put a stray STX inside one transmission.
        /// </summary>
        static byte[] Framed(params byte[][] parts) { return new[] { STX }.Concat(parts.SelectMany(part => part)).Concat(new[] { ETX }).ToArray(); }

        /// <summary>
        /// Every port test starts from these delimiters and a 64-byte frame buffer. Only the check
        /// mode and where its code sits change from test to test.
        /// </summary>
        static SmartUART OpenUart(ERRORCHECK mode, ERRORCODELOCATION location)
        {
            var uart = new SmartUART { STXCode = STX, ETXCode = ETX, FrameBufferSize = 64, ErrorCheckMode = mode, ErrorCode_Location = location };
            uart.PortNo = COMPORTNO.COM1;
            return uart;
        }

        [Fact]
        public void CheckCodesOfKnownInputsRawAndAsAsciiHex()
        {
            using (var uart = new SmartUART())
            {
                // The nine ASCII digits sum to 477, which is 0x1DD. The 8-bit checksum keeps the
                // low byte 0xDD and the 16-bit one gives 0x01DD. 0xCBF43926 is the standard CRC-32
                // check value for this input.
                Assert.Equal(0xDD, uart.GetCheckSum8Gen(Digits));
                Assert.Equal(0x01DD, uart.GetCheckSum16Gen(Digits));
                Assert.Equal(0x374B, uart.GetCRC16Gen(Digits));
                Assert.Equal(0xCBF43926u, uart.GetCRC32Gen(Digits));
                // The ASC variants give the same codes as uppercase hex text, two, four or eight
                // characters wide.
                Assert.Equal(Ascii("DD"), uart.GetASCCheckSum8Gen(Digits));
                Assert.Equal(Ascii("01DD"), uart.GetASCCheckSum16Gen(Digits));
                Assert.Equal(Ascii("374B"), uart.GetASCCRC16Gen(Digits));
                Assert.Equal(Ascii("CBF43926"), uart.GetASCCRC32Gen(Digits));
            }
        }

        [Fact]
        public void ARangeRunsFromItsStartToItsEndIndex()
        {
            using (var uart = new SmartUART())
            {
                byte[] padded = Ascii("xx123456789y");
                // The end index is exclusive. The range 1 to 3 covers '2' and '3', and 50 + 51 =
                // 101 = 0x65. The range 2 to 11 of the padded text covers exactly the nine digits.
                Assert.Equal(0x65, uart.GetCheckSum8Gen(Digits, 1, 3));
                Assert.Equal(0x01DD, uart.GetCheckSum16Gen(padded, 2, 11));
                Assert.Equal(Ascii("65"), uart.GetASCCheckSum8Gen(Digits, 1, 3));
                Assert.Equal(Ascii("01DD"), uart.GetASCCheckSum16Gen(padded, 2, 11));
                Assert.Equal(Ascii("374B"), uart.GetASCCRC16Gen(padded, 2, 11));
                Assert.Equal(Ascii("CBF43926"), uart.GetASCCRC32Gen(padded, 2, 11));
            }
        }

        [Fact]
        public void FramesGoOutWithTheirCheckCodeAndDelimiters()
        {
            // The SerialLine is created first because it makes and enters the directory where COM1
            // exists, and the uart then opens that name.
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.CHECKSUM8, ERRORCODELOCATION.HEADER))
            {
                // Writing needs only an open port, so the raw port is opened without starting the
                // reader.
                uart.RawSerialPort.Open();

                uart.FrameWriteBytes(Ascii("AB"));
                // 'A' + 'B' = 65 + 66 = 131 = 0x83, written as the text 83 in front of the data.
                Assert.Equal(Framed(Ascii("83AB")), line.Receive());

                uart.ErrorCheckMode = ERRORCHECK.CRC16;
                uart.ErrorCode_Location = ERRORCODELOCATION.TAIL;
                uart.FrameSeparationType = FRAMESEPARATIONTYPES.ETXONLY;
                // With a head offset of 1, the leading x is left out of the check, so the CRC16 of
                // the digits, 374B, follows the data. ETXONLY drops the opening STX.
                uart.HeadErrorCodeOffset = 1;
                uart.FrameWriteBytes(Ascii("x123456789"));
                Assert.Equal(Ascii("x123456789374B").Concat(new[] { ETX }), line.Receive());

                uart.ErrorCheckMode = ERRORCHECK.CRC32;
                uart.ErrorCode_Location = ERRORCODELOCATION.HEADER;
                uart.FrameSeparationType = FRAMESEPARATIONTYPES.STXANDETX;
                // The head offset of 1 still holds, and a tail offset of 1 also leaves out the y.
                // The CRC-32 therefore covers just the digits, yet it is placed in front of all
                // the data.
                uart.TailErrorCodeOffset = 1;
                uart.FrameWriteBytes(Ascii("x123456789y"));
                Assert.Equal(Framed(Ascii("CBF43926x123456789y")), line.Receive());

                uart.ErrorCheckMode = ERRORCHECK.CHECKSUM16;
                uart.HeadErrorCodeOffset = uart.TailErrorCodeOffset = 0;
                // A two-byte terminator replaces ETX. With ETXONLY the frame has no STX and ends
                // in CR LF, and the 16-bit sum 0x0083 takes four characters.
                uart.ETXCodes = new byte[] { 0x0D, 0x0A };
                uart.FrameSeparationType = FRAMESEPARATIONTYPES.ETXONLY;
                uart.FrameWriteBytes(Ascii("AB"));
                Assert.Equal(Ascii("0083AB\r\n"), line.Receive());
            }
        }

        [Fact]
        public void StringWritesFramedAndRaw()
        {
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.NONE, ERRORCODELOCATION.HEADER))
            {
                uart.RawSerialPort.Open();

                // Space and comma both separate the decimal codes 65, 66 and 67, which go out as
                // the bytes ABC.
                uart.FrameWriteStrASCToChar("65 66,67");
                Assert.Equal(Framed(Ascii("ABC")), line.Receive());
                uart.FrameWriteStrCharToChar("AB");
                Assert.Equal(Framed(Ascii("AB")), line.Receive());
                // CharToASC converts the other way: each character is written as its decimal code
                // in text, so A becomes 65.
                uart.FrameWriteStrCharToASC("AB");
                Assert.Equal(Framed(Ascii("6566")), line.Receive());

                // The RAW writes make the same conversions without delimiters or check codes.
                uart.RAWWriteStrASCToChar("1,2");
                Assert.Equal(new byte[] { 1, 2 }, line.Receive());
                uart.RAWWriteStrCharToChar("hi");
                Assert.Equal(Ascii("hi"), line.Receive());
                uart.RAWWriteStrCharToASC("A");
                Assert.Equal(Ascii("65"), line.Receive());
            }
        }

        [Fact]
        public void ReceivedFramesRaiseTheEventOnTheCreatingThreadAndAreVerified()
        {
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.CRC32, ERRORCODELOCATION.HEADER))
            {
                int frames = 0, eventThread = 0;
                uart.EvtReceiveFrameCompletion += (sender, e) => { frames++; eventThread = Thread.CurrentThread.ManagedThreadId; };
                uart.StartRead();
                Assert.True(uart.IsReadStart);

                // The uart's own output is captured from the line and sent back to it twice, once
                // intact and once with one byte changed.
                uart.FrameWriteBytes(Digits);
                byte[] written = line.Receive();
                line.Send(written);
                byte[] corrupted = (byte[])written.Clone();
                // Index 1 is the byte right after STX, the first character of the CRC-32 text,
                // which changes from C to 0.
                corrupted[1] = (byte)'0';
                line.Send(corrupted);

                // The event is raised for the failed frame as well, so two frames are counted.
                Assert.True(Board.PumpUntil(() => frames == 2));
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, eventThread);
                byte[] frame = null;
                // Frames come out in arrival order. The returned data keeps the check code in
                // front and drops only the delimiters.
                Assert.Equal(FRAMEDATAREADSTATUS.VALIDDATA, uart.FrameReadBytes(ref frame));
                Assert.Equal(Ascii("CBF43926123456789"), frame);
                // The corrupted frame is still handed out, marked FAILDATA, and after it the queue
                // reports EMPTY.
                Assert.Equal(FRAMEDATAREADSTATUS.FAILDATA, uart.FrameReadBytes(ref frame));
                Assert.Equal(FRAMEDATAREADSTATUS.EMPTY, uart.FrameReadBytes(ref frame));

                // Stopping the reader also closes the port.
                Assert.True(uart.StopRead());
                Assert.False(uart.IsReadStart);
                Assert.False(uart.IsOpen);

                // A stop while a long frame is still arriving ends the reader.
                uart.FrameBufferSize = 1 << 24;
                // With a buffer of 1 << 24 bytes (16 MiB), the frame opened by the lone STX stays
                // open while digits keep coming.
                uart.StartRead();
                bool sending = true;
                line.Send(STX);
                // SendNow keeps the sender from blocking once nobody reads the line. Volatile.Read
                // makes the loop see the false that is set after the stop.
                var sender = new Thread(() => { while (Volatile.Read(ref sending)) line.SendNow(Digits); }) { IsBackground = true };
                sender.Start();
                // Gives the reader time to be inside the unfinished frame before the stop.
                Thread.Sleep(200);
                // The stop must still return true while data keeps streaming in.
                Assert.True(uart.StopRead());
                sending = false;
                sender.Join();
            }
        }

        [Fact]
        public void FramesAreSplitByTheirDelimiters()
        {
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.CHECKSUM8, ERRORCODELOCATION.TAIL))
            {
                // A port that cannot be opened leaves the reader free to start on another.
                uart.PortNo = COMPORTNO.COM2;
                // Only COM1 is linked in the SerialLine's directory, so opening COM2 fails.
                Assert.ThrowsAny<System.Exception>(() => uart.StartRead());
                Assert.False(uart.IsReadStart);
                uart.PortNo = COMPORTNO.COM1;
                uart.StartRead();
                // A frame shorter than its check code fails its check.
                uart.ErrorCheckMode = ERRORCHECK.CRC16;
                // The frame holds one data byte but the CRC16 code needs four characters.
                line.Send(Framed(Ascii("A")));
                FRAMEDATAREADSTATUS status = FRAMEDATAREADSTATUS.EMPTY;
                // The read returns an empty string with FAILDATA instead of skipping the frame,
                // and the predicate keeps reading until it sees that.
                Assert.True(Board.PumpUntil(() => uart.ASCIIByteToStringReadFrame(ref status) == "" && status == FRAMEDATAREADSTATUS.FAILDATA));
                uart.ErrorCheckMode = ERRORCHECK.CHECKSUM8;
                // The noise comes before any STX and is dropped. The second STX in the next
                // transmission arrives before ETX and starts a new frame, so lost is discarded.
                line.Send(Ascii("noise"));
                line.Send(Framed(Ascii("lost"), new[] { STX }, Ascii("AB83")));
                // The tail checksum matches because 'A' + 'B' = 0x83, the trailing 83, and the
                // returned text keeps that code.
                Assert.True(Board.PumpUntil(() => uart.ASCIIByteToStringReadFrame() == "AB83"));
                uart.StopRead();

                uart.ErrorCheckMode = ERRORCHECK.NONE;
                uart.FrameSeparationType = FRAMESEPARATIONTYPES.ETXONLY;
                uart.StartRead();
                // With ETXONLY and no check mode, each ETX on its own closes a frame, so one send
                // gives two frames.
                line.Send(Ascii("one").Concat(new[] { ETX }).Concat(Ascii("two")).Concat(new[] { ETX }).ToArray());
                // Each call takes one frame, so the predicate is retried until the first frame is
                // read, and then the second.
                Assert.True(Board.PumpUntil(() => uart.ASCIIByteToStringReadFrame(ref status) == "one"));
                Assert.True(Board.PumpUntil(() => uart.ASCIIByteToStringReadFrame(ref status) == "two"));
                // After the buffer is cleared, a read gives an empty string with status EMPTY.
                uart.ReceiveFrameBufferAllClear();
                Assert.Equal("", uart.ASCIIByteToStringReadFrame(ref status));
                Assert.Equal(FRAMEDATAREADSTATUS.EMPTY, status);
                uart.StopRead();
            }
        }

        [Fact]
        public void UnframedChunksAreSeparatedByPauses()
        {
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.NONE, ERRORCODELOCATION.HEADER))
            {
                // Without frame delimiters, a pause longer than the 100 ms read timeout ends a
                // chunk. The 400 ms sleep below therefore makes abc and de two chunks.
                uart.RawSerialPort.ReadTimeout = 100;
                uart.StartReadNoneFrame();
                line.Send(Ascii("abc"));
                Thread.Sleep(400);
                line.Send(Ascii("de"));

                byte[] chunk = null;
                Assert.True(Board.PumpUntil(() => uart.FrameReadBytes(ref chunk) == FRAMEDATAREADSTATUS.VALIDDATA));
                Assert.Equal(Ascii("abc"), chunk);
                Assert.True(Board.PumpUntil(() => uart.FrameReadBytes(ref chunk) == FRAMEDATAREADSTATUS.VALIDDATA));
                Assert.Equal(Ascii("de"), chunk);
                Assert.True(uart.StopRead());
            }
        }

        [Fact]
        public void ARawReadTakesWhatArrivesBeforeItsTimeout()
        {
            using (var line = new SerialLine())
            using (var uart = OpenUart(ERRORCHECK.NONE, ERRORCODELOCATION.HEADER))
            {
                uart.RawSerialPort.Open();
                bool available = true;
                // Nothing has been sent, so the read returns null and sets available to false.
                Assert.Null(uart.RAWReadBytes(ref available));
                Assert.False(available);

                // With a 100 ms timeout, the three bytes sent are all taken by one read, and the
                // next read again finds nothing.
                uart.RawSerialPort.ReadTimeout = 100;
                line.Send(Ascii("xyz"));
                Assert.Equal(Ascii("xyz"), uart.RAWReadBytes(ref available));
                Assert.True(available);
                Assert.Null(uart.RAWReadBytes(ref available));
                Assert.False(available);
            }
        }

        [Fact]
        public void TextConvertsToItsBytesAndBack()
        {
            // UnicodeToAscii adds a zero byte after the text, while AsciiToUnicode needs no
            // terminator to give back Hi.
            Assert.Equal(new byte[] { 0x48, 0x69, 0 }, SmartUART.UnicodeToAscii("Hi"));
            Assert.Equal("Hi", SmartUART.AsciiToUnicode(new byte[] { 0x48, 0x69 }));
        }
    }
}
