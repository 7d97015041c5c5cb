using System;

namespace DALNERIO
{
	/// <summary>
	/// Icmp - an ICMP packet: header fields and message, to and from bytes
	/// </summary>
	public class Icmp
	{
		public enum Type
		{
			EchoReply = 0,
			EchoRequest = 8
		}

		public byte type;
		public byte code;
		public ushort checksum;
		public byte[] message = new byte[1024];
		public int messageSize;

		public Icmp()
		{
		}

		/// <summary>
		/// Reads a packet received on a raw IPv4 socket, which starts with the 20-byte IP header
		/// </summary>
		public Icmp(byte[] received, int size)
		{
			type = received[20];
			code = received[21];
			checksum = BitConverter.ToUInt16(received, 22);
			messageSize = size - 24;
			Buffer.BlockCopy(received, 24, message, 0, messageSize);
		}

		/// <summary>
		/// The packet as sent: type, code, checksum and messageSize bytes of message
		/// </summary>
		public byte[] GetBytes()
		{
			byte[] data = new byte[messageSize + 4];
			data[0] = type;
			data[1] = code;
			Buffer.BlockCopy(BitConverter.GetBytes(checksum), 0, data, 2, 2);
			Buffer.BlockCopy(message, 0, data, 4, messageSize);
			return data;
		}

		/// <summary>
		/// The Internet checksum of the packet: the one's complement of the one's complement sum
		/// of its 16-bit words
		/// </summary>
		public ushort GetChecksum()
		{
			byte[] data = GetBytes();
			uint sum = 0;
			for (int i = 0; i < data.Length; i += 2)
			{
				sum += (i + 1 < data.Length) ? BitConverter.ToUInt16(data, i) : data[i];
			}
			sum = (sum >> 16) + (sum & 0xffff);
			sum += (sum >> 16);
			return (ushort)~sum;
		}
	}
}
