/*
 * Sends a string as ASCII bytes over a new IPv4 TCP connection and returns the reply, read one
 * byte at a time until it contains a newline or the peer closes; the socket is always closed
 * afterward.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;


namespace Tortara.Framework.Common
{
    public static class TCPSocketConnection
    {

        public static string SendSocketMessage(IPAddress ConnectionAddress, int Port, string data)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Each Receive waits at most 30000 ms; a stall past that throws SocketException, and
            // the socket is still closed.
            socket.ReceiveTimeout = 30000;

            try
            {
                byte[] sendMessage = new byte[data.ToString().Length];

                IPEndPoint ep = new IPEndPoint(ConnectionAddress, Port);
                socket.Connect(ep);

                sendMessage = Encoding.ASCII.GetBytes(data);
                socket.Send(sendMessage);

                string finalString = "";
                do {
                    byte[] bytes = new byte[1];
                    // Zero bytes means the peer closed, so the text received so far is returned,
                    // possibly without a newline; otherwise the result keeps its trailing newline.
                    if (socket.Receive(bytes) == 0)
                        break;
                    finalString = finalString + Encoding.ASCII.GetString(bytes);
                } while (finalString.Contains(Environment.NewLine) == false);

                return finalString;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                socket.Close();
            }
        }

    }
}
