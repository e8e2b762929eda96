// Stand-in for SQL Server, no part of the library: one TDS reply (tabular result, MS-TDS 2.2.7),
// written as tokens and sent as packets of the negotiated size.
using System.Text;

namespace SqlServerStandIn
{
    public class Reply
    {
        /// <summary>
        /// Collation Latin1_General_CI_AS, sent for NVARCHAR and in the login's ENVCHANGE.
        /// </summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream data = new MemoryStream();
        private readonly List<int> ends = new List<int>();
        private readonly int room;
        private int start;

        public Reply(int packetSize)
        {
            room = packetSize - 8;
        }

        public void U8(int value) => data.WriteByte((byte)value);
        public void U16(int value) => Bytes(BitConverter.GetBytes((ushort)value));
        public void I32(int value) => Bytes(BitConverter.GetBytes(value));
        public void I64(long value) => Bytes(BitConverter.GetBytes(value));
        public void Bytes(byte[] value) => data.Write(value);

        /// <summary>
        /// B_VARCHAR: a length in characters, then UTF-16.
        /// </summary>
        public void BVarChar(string value)
        {
            U8(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// Starts a token whose USHORT length follows its type; End fills the length in.
        /// </summary>
        public int Begin(int token)
        {
            U8(token);
            U16(0);
            return (int)data.Length;
        }

        public void End(int at)
        {
            byte[] length = BitConverter.GetBytes((ushort)(data.Length - at));
            data.GetBuffer()[at - 2] = length[0];
            data.GetBuffer()[at - 1] = length[1];
        }

        /// <summary>
        /// ENVCHANGE; unit 2 gives the lengths of B_VARCHAR values in characters.
        /// </summary>
        public void EnvChange(int type, byte[] newValue, byte[] oldValue, int unit = 1)
        {
            int at = Begin(0xE3);
            U8(type);
            U8(newValue.Length / unit);
            Bytes(newValue);
            U8(oldValue.Length / unit);
            Bytes(oldValue);
            End(at);
        }

        public void Done(int token, int status, int command, long count)
        {
            U8(token);
            U16(status);
            U16(command);
            I64(count);
        }

        public void Error(string message)
        {
            int at = Begin(0xAA);
            I32(50000);
            U8(1);
            U8(16);
            U16(message.Length);
            Bytes(Encoding.Unicode.GetBytes(message));
            BVarChar("stand-in");
            BVarChar("");
            I32(1);
            End(at);
        }

        /// <summary>
        /// A PLP value in chunks of even length, each inside one packet: a packet that has no room
        /// left for a chunk ends early.
        /// </summary>
        public void Plp(byte[] value)
        {
            I64(value.Length);
            for (int done = 0; done < value.Length;)
            {
                if (Room < 6) EndPacket();
                int n = Math.Min(value.Length - done, (Room - 4) & ~1);
                I32(n);
                data.Write(value, done, n);
                done += n;
            }
            if (Room < 4) EndPacket();
            I32(0);
        }

        private int Room => room - (int)(data.Length - start) % room;

        private void EndPacket()
        {
            start = (int)data.Length;
            ends.Add(start);
        }

        /// <summary>
        /// Sends the reply as packets of type 4, the last with END OF MESSAGE.
        /// </summary>
        public void Send(Stream stream)
        {
            byte[] all = data.ToArray();
            var output = new MemoryStream();
            int packet = 1;
            for (int at = 0; at < all.Length || packet == 1;)
            {
                int next = ends.Where(e => e > at).DefaultIfEmpty(all.Length).Min();
                int n = Math.Min(next - at, room);
                output.Write(new byte[] { 4, (byte)(at + n == all.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)packet++, 0 });
                output.Write(all, at, n);
                at += n;
            }
            stream.Write(output.ToArray());
        }
    }
}
