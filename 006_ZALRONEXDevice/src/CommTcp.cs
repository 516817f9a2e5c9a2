/*
 * Sends commands and receives replies as text over a TCP socket. The constructor connects, wraps
 * the stream in a binary writer and reader, and sets a 500 ms read timeout. Writes append a
 * newline and send UTF-8 bytes. Reads gather characters until the timeout ends a burst, then
 * repeat with 100 ms pauses until a CRLF arrives, the peer closes the stream, or the connection is
 * disposed. Dispose nulls the writer, so IsConnected turns false afterwards.
 */
using System;
using System.Net.Sockets;
using System.IO;

namespace ZALRONEX.Device
{
    public class CommTcp :
        ABaseDeviceConnection
    {
        NetworkStream output;
        BinaryWriter writer;
        BinaryReader reader;
        TcpClient tcpClient;
        bool streamEnded;
        

        public CommTcp(string ipAddress, int port)
        {
            tcpClient = new TcpClient();
            tcpClient.Connect(ipAddress, port);
            
            output = tcpClient.GetStream();
            writer = new BinaryWriter(output);
            reader = new BinaryReader(output);
            
            //set a timeout in case we try to read and nothing is returned.
            reader.BaseStream.ReadTimeout = 500;

            // Sends a fixed string before any caller command and waits 100 ms before the
            // constructor returns.
            write("aaaaa");
            System.Threading.Thread.Sleep(100);
        }

        #region COM methods
        public override void Dispose()
        {
            if (reader != null)
            {
                reader.Close();
                writer.Close();
                output.Close();
                tcpClient.Close();
            }
            reader = null;
            writer = null;
            output = null;
            
        }
        #endregion

        public override void write(string command)
        {
            if (writer != null)
            {
                // Flushes anything still buffered before the new command, so commands go out in
                // call order.
                writer.Flush();
                command += Environment.NewLine;

                byte[] WriteBufferBytes = System.Text.Encoding.UTF8.GetBytes(command);
                writer.Write(WriteBufferBytes);
            }
        }

        private string readString()
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            try
            {
                while (true) //Throws Timeout exception if nothing else is sent by socket.
                {
                    // Reads one character at a time until the 500 ms timeout throws, so one call
                    // returns whatever arrived in that burst.
                    b.Append(reader.ReadChar());
                }
            }
            catch (EndOfStreamException)
            {
                // Once set, the flag is never cleared, so every later read returns after a single
                // readString pass.
                streamEnded = true;
            }
            catch
            {
            }            
            string ret = b.ToString();
            return ret;      
        }


        public override string read()
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            b.Append(readString());
            
            // Loops because a reply can arrive in several bursts; e.g. "OK" followed 200 ms later
            // by "\r\n" takes two passes here.
            while (reader != null && !streamEnded && !b.ToString().Contains("\r\n"))
            {
                System.Threading.Thread.Sleep(100);
                b.Append(readString());
            }

            return b.ToString();
        } 

        public override bool IsConnected
        {
            get { return (writer != null); }
        }
    }
}
