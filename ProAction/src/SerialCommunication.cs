using System;
using System.IO.Ports;
using System.Threading;

namespace ProAction
{
    /// <summary>
    /// This is the lowest level serial communications object.
    /// This class provides serial communications including a response timeout.
    /// This class is shared by all scales of a particular transmission type.
    /// </summary>
    public class SerialCommunication : ICommunication
    {
        // Private objects
        private SerialPort port;

        /// <summary>
        /// parity must be the name of a Parity member, such as "None", or Enum.Parse throws.
        /// stopBits is parsed by its number, so 1 becomes StopBits.One. A baudRate of zero or less
        /// keeps the port's default.
        /// </summary>
        public SerialCommunication(string portname, int baudRate, string parity, int dataBits, int stopBits)
        {
            port = new SerialPort();

            // Properties
            port.NewLine = "\r";                        // Default is "\n"
            // A one-second limit means a device that does not answer shows up as a failed read or
            // write instead of a hang.
            port.ReadTimeout = port.WriteTimeout = 1000;        // Default is Timeout.INFINITE;
            port.PortName = portname;                   // Default is "COM1"
            if (baudRate > 0)
            {
                port.BaudRate = baudRate;               // Default is 9600
            }
            port.Parity = (Parity)Enum.Parse(typeof(Parity), parity);                 // Default is Parity.None;
            port.DataBits = dataBits;                           // Default is 8
            port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopBits.ToString());   // Default is StopBits.One;
        }

        // Opens the data port
        public bool Open()
        {
            try
            {
                port.Open();
                // Clears any bytes received before opening, so the first response read belongs to
                // the first command.
                port.DiscardInBuffer();

                // Gives the device a short pause after opening before the first command is sent.
                Thread.Sleep(250);

                return true;
            }
            catch (Exception)
            {
                // Any failure to open, such as a missing or busy port, shows up only as false. The
                // exception itself is not kept.
                return false;
            }
        }

        // Closes the data port
        public void Close()
        {
            port.Close();
            // After Dispose the object cannot be reopened. A new SerialCommunication is needed to
            // connect again.
            port.Dispose();
        }

        // Sends a command
        public bool SendCommand(string command)
        {
            try
            {
                port.WriteLine(command);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        // Reads a single response line from the port
        public string GetSingleResponseLine()
        {
            try
            {
                return Utilities.StripNullCRLF(port.ReadLine());
            }
            catch (Exception)
            {
                // A timeout or read error returns an empty string, which a caller cannot tell
                // apart from an empty response line.
                return "";
            }
        }
    }
}
