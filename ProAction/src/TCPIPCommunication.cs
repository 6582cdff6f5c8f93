using System;
using System.Net.Sockets;
using System.Text;

namespace ProAction
{
	/// <summary>
	/// Communication class for communicating via TCPIP.
	/// </summary>
	public class TCPIPCommunication : ICommunication
	{
		private string address;
		private int port;
		private TcpClient client;

		public TCPIPCommunication(string address, int port)
		{
			this.address = address;
			this.port = port;
		}


		#region ICommunication interface

		/// <summary>
		/// Tells the communication object to open the communication channel.
		/// </summary>
		public bool Open()
		{
			try
			{
				// This constructor connects at once. An unresolved host or a refused connection
				// ends up in the catch block and returns false.
				client = new TcpClient(address, port);

				// With one second on both, a terminal that stops answering makes reads and writes
				// fail after 1000 ms instead of blocking.
				client.ReceiveTimeout = client.SendTimeout = 1000;
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Tells the communication object to close the communication channel.
		/// </summary>
		public void Close()
		{
			client.Client.Close();
			client.Close();
		}

		public bool SendCommand(string command)
		{
			try
			{
				// Each command ends with a single CR. ASCII encoding turns any non-ASCII character
				// into '?'.
				byte[] commandBuffer = System.Text.Encoding.ASCII.GetBytes(command + "\r");
				client.GetStream().Write(commandBuffer, 0, (commandBuffer.Length));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Retrieves a single response line from the communication object.
		/// </summary>
		public string GetSingleResponseLine()
		{
			try
			{
				string resultString = "";

				int getResult = client.GetStream().ReadByte();
				// Reads one byte at a time until CR (13) or end of stream (-1). The CR is consumed
				// but not kept.
				while ((getResult > -1) && (getResult != 13))
				{
					resultString += new String(Convert.ToChar(getResult), 1);
					getResult = client.GetStream().ReadByte();
				}
				return Utilities.StripNullCRLF(resultString);
			}
			catch (Exception)
			{
				// A timeout or closed connection gives an empty string, the same as an empty reply
				// line.
				return "";
			}
		}
		#endregion
	}
}
