// Stand-in for the GuerrillaNtp package, which no registry here serves: a small SNTP client that
// sends one request over UDP port 123 and computes the clock offset from the reply.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;

namespace GuerrillaNtp
{
    public class NtpClient
    {
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly string host;

        public NtpClient(string host)
        {
            this.host = host;
        }

        public NtpResult Query()
        {
            using var udp = new UdpClient();
            udp.Client.ReceiveTimeout = 5000;
            udp.Connect(host, 123);

            byte[] request = new byte[48];
            request[0] = 0x1B; // version 3, client mode
            DateTime sent = DateTime.UtcNow;
            WriteTimestamp(request, 40, sent);
            udp.Send(request, request.Length);

            System.Net.IPEndPoint? from = null;
            byte[] reply = udp.Receive(ref from);
            DateTime received = DateTime.UtcNow;
            if (reply.Length < 48 || (reply[0] & 0x07) != 4)
                throw new InvalidDataException("Not an NTP server reply.");

            DateTime serverReceived = ReadTimestamp(reply, 32);
            DateTime serverSent = ReadTimestamp(reply, 40);
            return new NtpResult(((serverReceived - sent) + (serverSent - received)) / 2);
        }

        private static DateTime ReadTimestamp(byte[] buffer, int offset)
        {
            uint seconds = BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(offset));
            ulong fraction = BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(offset + 4));
            return Epoch.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)((fraction * (ulong)TimeSpan.TicksPerSecond) >> 32));
        }

        private static void WriteTimestamp(byte[] buffer, int offset, DateTime time)
        {
            long ticks = (time - Epoch).Ticks;
            BinaryPrimitives.WriteUInt32BigEndian(buffer.AsSpan(offset), (uint)(ticks / TimeSpan.TicksPerSecond));
            BinaryPrimitives.WriteUInt32BigEndian(buffer.AsSpan(offset + 4), (uint)(((ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond));
        }
    }

    public class NtpResult
    {
        public NtpResult(TimeSpan correctionOffset)
        {
            CorrectionOffset = correctionOffset;
        }

        public TimeSpan CorrectionOffset { get; }
    }
}
