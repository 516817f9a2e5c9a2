/*
 * Abstract transport for command text: write a command, read a reply, report connection, dispose.
 */
namespace ZALRONEX.Device
{
	public abstract class ABaseDeviceConnection
	{
        public abstract void Dispose();
        public abstract void write(string command);
        public abstract string read();
        public abstract bool IsConnected { get; } 
    }
}
