// Stand-in for the USB programmer, which this machine has neither as a device nor as a driver.
// Its memory is the file programmer.bin in the temp folder, held open while connected, so that
// what one run uploads a later run reads back.
using System.IO;

namespace UsbProgrammer
{
    public class Programmer
    {
        private readonly FileStream memory;

        private Programmer(FileStream memory)
        {
            this.memory = memory;
        }

        /// <summary>
        /// Connects to the programmer; null when there is none (its memory file can't be opened).
        /// </summary>
        public static Programmer Open()
        {
            try
            {
                return new Programmer(new FileStream(
                    Path.Combine(Path.GetTempPath(), "programmer.bin"),
                    FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
            }
            catch (IOException)
            {
                return null;
            }
        }

        public void Erase()
        {
            memory.SetLength(0);
            memory.Flush();
        }

        public void Write(int address, byte[] buffer, int offset, int count)
        {
            memory.Position = address;
            memory.Write(buffer, offset, count);
            memory.Flush();
        }

        public byte[] Read()
        {
            byte[] data = new byte[memory.Length];
            memory.Position = 0;
            memory.Read(data, 0, data.Length);
            return data;
        }

        public void Close()
        {
            memory.Dispose();
        }
    }
}
