/*
 * The one frame layout of the controller card protocol, written down here for the program and
 * for the card stand-in (stubs/Card links this file):
 *
 *   55 AA | address (2) | command (1) | sequence (1) | length (2) | payload (length) | checksum (1)
 *
 * Numbers are big-endian. The checksum is the low byte of the sum of the bytes from address to the
 * end of the payload. Each request gets exactly one reply: the same frame with command | 0x80, the
 * request's address and sequence, and a payload whose first byte is the status (0 = done) followed
 * by any data asked for. Address 0xFFFF reaches every card. Bytes outside a frame, such as the
 * transports' ASCII greetings ("I GET YOU->...", "I Find You..."), and frames whose checksum does
 * not match are skipped by TryRead.
 */
using System.Collections.Generic;

namespace LEDCardFunctions
{
    public class CardFrame
    {
        public const byte ReplyFlag = 0x80;
        public const ushort BroadcastAddress = 0xFFFF;
        private const byte Head1 = 0x55;
        private const byte Head2 = 0xAA;
        /// <summary>
        /// Header, address, command, sequence and length: the bytes before the payload.
        /// </summary>
        private const int HeadLength = 8;

        public ushort Address;
        public byte Command;
        public byte Sequence;
        public byte[] Payload;

        public static byte[] Build(ushort address, byte command, byte sequence, byte[] payload)
        {
            byte[] frame = new byte[HeadLength + payload.Length + 1];
            frame[0] = Head1;
            frame[1] = Head2;
            frame[2] = (byte)(address >> 8);
            frame[3] = (byte)address;
            frame[4] = command;
            frame[5] = sequence;
            frame[6] = (byte)(payload.Length >> 8);
            frame[7] = (byte)payload.Length;
            payload.CopyTo(frame, HeadLength);
            frame[frame.Length - 1] = Sum(frame, 2, frame.Length - 3);
            return frame;
        }

        /// <summary>
        /// Takes the first whole, well-summed frame off the front of buffer, dropping the bytes
        /// before it. Returns false, leaving a partial frame in buffer, when none is complete yet.
        /// </summary>
        public static bool TryRead(List<byte> buffer, out CardFrame frame)
        {
            frame = null;
            while (true)
            {
                int start = 0;
                while (start < buffer.Count && !(buffer[start] == Head1 && (start + 1 == buffer.Count || buffer[start + 1] == Head2)))
                {
                    start++;
                }
                buffer.RemoveRange(0, start);
                if (buffer.Count < HeadLength)
                {
                    return false;
                }
                int length = (buffer[6] << 8) | buffer[7];
                if (buffer.Count < HeadLength + length + 1)
                {
                    return false;
                }
                byte[] bytes = buffer.GetRange(0, HeadLength + length + 1).ToArray();
                if (Sum(bytes, 2, bytes.Length - 3) != bytes[bytes.Length - 1])
                {
                    // Not a frame after all (or a damaged one): resync after this header.
                    buffer.RemoveRange(0, 2);
                    continue;
                }
                buffer.RemoveRange(0, bytes.Length);
                frame = new CardFrame();
                frame.Address = (ushort)((bytes[2] << 8) | bytes[3]);
                frame.Command = bytes[4];
                frame.Sequence = bytes[5];
                frame.Payload = new byte[length];
                System.Array.Copy(bytes, HeadLength, frame.Payload, 0, length);
                return true;
            }
        }

        private static byte Sum(byte[] data, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++)
            {
                sum += data[i];
            }
            return (byte)sum;
        }
    }
}
