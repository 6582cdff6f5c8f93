using System;

namespace ProAction {

    /// <summary>
    /// A channel to the printer; Open must succeed before commands are sent and responses read.
    /// </summary>
    public interface ICommunication {
        /// <summary>
        /// Opens & Close a communication channel with the printer.
        /// </summary>
        /// <returns>bool: True = successful, False = not successful</returns>
        bool Open();

        /// <summary>
        /// Closes the channel opened by Open.
        /// </summary>
        void Close();

        /// <summary>
        /// Sends a command to device and waits for an acknowledgement.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <returns>bool: True = ack received, False = unable to verify command acceptance.</returns>
        bool SendCommand(String command);

        /// <summary>
        /// Reads a single response from the device.
        /// </summary>
        /// <returns>The response.  IF No DATA RECEIVED, THIS METHOD WILL BLOCK UNTIL AN ERROR OCCURS!!!</returns>
        string GetSingleResponseLine();
    }
}
