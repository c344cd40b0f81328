// The library's one short example. It does a host program's part: creates CalnoRix's components on
// its UI thread, as a form does, runs a few jobs on the board (here the stand-in of stubs/), prints
// what came back and exits.
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CalnoRix;

static class Program
{
    [STAThread]
    static void Main()
    {
        using (var gpio = new SmartGPIO())
        {
            gpio.PORTADIRS = 0xFF;
            gpio.PORTADATAS = 0x5A;
            Console.WriteLine("GPIO port A reads back 0x{0:X2}", gpio.PORTADATAS);

            int changedTo = -1;
            gpio.EvtPortBDatasChange += (sender, e) => changedTo = ((PORTDataEvtArgs)e).iPortDatas;
            gpio.PortBWatchStart();
            gpio.PORTBDATAS = 0x21;
            for (int wait = 0; wait < 500 && changedTo < 0; wait++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            gpio.PortBWatchStop();
            Console.WriteLine("GPIO port B change event: 0x{0:X2}", changedTo);
        }

        using (var uart = new SmartUART())
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            Console.WriteLine("UART CRC16 of \"123456789\": 0x{0:X4}, as text: {1}", uart.GetCRC16Gen(data), Encoding.ASCII.GetString(uart.GetASCCRC16Gen(data)));
        }

        using (var dac = new SmartDAC())
        using (var bus = new SmartIIC())
        {
            dac.DAC_OutPut(SmartDAC.DACOUTCHANNEL.DAC_CHANNEL1, 0x0234);
            bus.Start_Signal();
            bus.Write_Byte((byte)SmartDAC.DACOUTCHANNEL.DAC_CHANNEL1 | 1);
            byte high = bus.Read_Byte(SmartIIC.ACKSIG.ACK);
            byte low = bus.Read_Byte(SmartIIC.ACKSIG.NOACK);
            bus.Stop_Signal();
            Console.WriteLine("DAC channel 1 output 0x0234 reached its I2C address as 0x{0:X2} 0x{1:X2}", high, low);
        }

        using (var battery = new SmartBattery())
        {
            battery.MaxVoltage = 12.6;
            battery.MinVoltage = 10.4;
            Console.WriteLine("Battery: {0} V, {1} %", battery.GetBatteryVoltage(), battery.GetBatteryPercent());
        }
    }
}
