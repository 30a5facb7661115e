// Stand-in for the laser controller at the other end of the serial line (stubs/run.sh).
using System;
using System.Collections.Generic;
using System.IO;

namespace LaserStandIn
{
    /// <summary>
    /// Stand-in for the laser controller (no real device exists here), used by stubs/run.sh. It sits
    /// at the other end of the serial line, keeps one 32-bit value per command code and answers
    /// every good frame with the stored value. USER_STATE (43) always answers 0 (END).
    /// Usage: LaserStandIn.exe DEVICE [REGISTER-FILE], the file holding "code value" lines.
    /// </summary>
    static class Program
    {
        const int READ = 0x01;
        const int WRITE = 0x02;
        const int USER_STATE = 43;

        static readonly int[] Values = new int[255];

        static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                foreach (string line in File.ReadAllLines(args[1]))
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2)
                    {
                        Values[int.Parse(parts[0])] = int.Parse(parts[1]);
                    }
                }
            }

            // Reading and writing go through two streams: Mono's FileStream would send the bytes it
            // has just read back with a write through the same stream.
            using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                var received = new List<byte>();
                var chunk = new byte[256];
                int count;
                while ((count = input.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        received.Add(chunk[i]);
                    }
                    // Bytes are skipped one at a time until 11 of them make a good frame.
                    while (received.Count >= 11)
                    {
                        byte[] frame = received.GetRange(0, 11).ToArray();
                        if (IsGood(frame))
                        {
                            byte[] reply = Answer(frame);
                            output.Write(reply, 0, reply.Length);
                            output.Flush();
                            received.RemoveRange(0, 11);
                        }
                        else
                        {
                            received.RemoveAt(0);
                        }
                    }
                }
            }
        }

        static bool IsGood(byte[] frame)
        {
            return frame[0] == 0xfe && frame[1] == 0xef && frame[2] == 0xff
                && (frame[3] == READ || frame[3] == WRITE) && frame[4] < Values.Length
                && frame[10] == Crc(frame);
        }

        /// <summary>The same checksum as Form1.Cmd_crc: 0xff XOR bytes 2 to 8, then XOR 0xa1.</summary>
        static byte Crc(byte[] frame)
        {
            int crc = 0xff;
            for (int i = 2; i < 9; i++)
            {
                crc ^= frame[i];
            }
            return (byte)(crc ^ 0xa1);
        }

        static byte[] Answer(byte[] frame)
        {
            int code = frame[4];
            if (frame[3] == WRITE)
            {
                Values[code] = BitConverter.ToInt32(frame, 5);
            }
            int value = code == USER_STATE ? 0 : Values[code];
            Console.WriteLine("{0} {1} {2}", frame[3] == WRITE ? "WRITE" : "READ", code, frame[3] == WRITE ? Values[code] : value);

            byte[] reply = new byte[11];
            Array.Copy(frame, reply, 5);
            BitConverter.GetBytes(value).CopyTo(reply, 5);
            reply[10] = Crc(reply);
            return reply;
        }
    }
}
