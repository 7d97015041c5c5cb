/*
 * Sends ICMP echo requests over a raw IPv4 socket and reports whether a host answered often
 * enough. PerformTest builds each request with the Icmp type, sets its checksum, sends it, then
 * reads datagrams until an echo reply from the target arrives or the timeout passes. The three
 * properties, given defaults by the constructor, bound the attempts, the wait and the replies
 * needed. A new socket is opened for every attempt.
 */
#region Using directives

using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using DALNERIO;

#endregion

namespace DALNERIO
{
	public class HostIcmp
	{
		int responseTimeOut;
		int retryAttempts;
		int repliesRequiredForSuccess;

		public int ResponseTimeOut
		{
			get { return responseTimeOut; }
			set { responseTimeOut = value; }
		}

		public int RetryAttempts
		{
			get { return retryAttempts; }
			set { retryAttempts = value; }
		}

		public int RepliesRequiredForSuccess
		{
			get { return repliesRequiredForSuccess; }
			set { repliesRequiredForSuccess = value; }
		}

		public bool PerformTest(IPAddress thisIPAddress)
		{
			int repliesReceived = 0;

			// The loop stops early once enough replies arrive: with 4 attempts and 2 required,
			// replies on tries 1 and 2 end the test after two sends. If the required count is 0 or
			// less, nothing is sent and the method returns true.
			for (int i = 0; i < retryAttempts && repliesReceived < repliesRequiredForSuccess; i++)
			{
				Socket icmpSocket = null;
				try
				{
					byte[] buffer = new byte[1024];
					int bytesReceived;
					icmpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
					IPEndPoint icmpIPEndpoint = new IPEndPoint(thisIPAddress, 0);
					EndPoint icmpEndpoint = icmpIPEndpoint;

					int icmpPacketSize = 0;
					Icmp icmpPacket = new Icmp();

					icmpPacket.type = (byte)Icmp.Type.EchoRequest;
					icmpPacket.code = 0;
					icmpPacket.checksum = 0;

					// The first four message bytes hold the echo identifier and sequence number,
					// both 1, in machine byte order.
					Buffer.BlockCopy(BitConverter.GetBytes((short)1), 0, icmpPacket.message, 0, 2);
					Buffer.BlockCopy(BitConverter.GetBytes((short)1), 0, icmpPacket.message, 2, 2);

					buffer = Encoding.ASCII.GetBytes("test packet");
					Buffer.BlockCopy(buffer, 0, icmpPacket.message, 4, buffer.Length);
					icmpPacket.messageSize = buffer.Length + 4;

					// messageSize is 4 plus the 11 bytes of "test packet", so 15; adding 4 for
					// type, code and checksum gives 19 bytes sent.
					icmpPacketSize = icmpPacket.messageSize + 4;

					icmpPacket.checksum = icmpPacket.GetChecksum();

					// ReceiveTimeout is in milliseconds; a ReceiveFrom that waits longer throws
					// SocketException, which the inner catch treats as a missed reply.
					icmpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, ResponseTimeOut);

					icmpSocket.SendTo(icmpPacket.GetBytes(), icmpPacketSize, SocketFlags.None, icmpIPEndpoint);

					try
					{
						Icmp reply;
						// Every ICMP datagram that reaches the machine is read here, the request
						// itself too on loopback: only the target's echo reply counts, and the others
						// are read past until the time for a reply is up
						DateTime replyBy = DateTime.Now.AddMilliseconds(ResponseTimeOut);
						buffer = new byte[1024];
						do
						{
							// This check ends the wait even when unrelated datagrams keep
							// arriving, which would otherwise keep ReceiveFrom from timing out.
							if (DateTime.Now > replyBy) throw new SocketException((int)SocketError.TimedOut);
							bytesReceived = icmpSocket.ReceiveFrom(buffer, ref icmpEndpoint);
							//Create an ICMP packet from the byte array
							reply = new Icmp(buffer, bytesReceived);
						}
						while (reply.type != (byte)Icmp.Type.EchoReply || !((IPEndPoint)icmpEndpoint).Address.Equals(thisIPAddress));
					}
					catch(SocketException)
					{
						//Could not read the response, move along, move along
						icmpSocket.Close();
						// A missed reply only uses up this attempt; the loop goes on to the next
						// one.
						continue;
					}

					icmpSocket.Close();
					repliesReceived++;
				}
				catch(Exception e)
				{
					if (icmpSocket != null) icmpSocket.Close();
					// Any other error closes the socket and ends the whole test, rethrown with
					// only the original message.
					throw new Exception(e.Message);
				}
			}

			if (repliesReceived >= repliesRequiredForSuccess)
				return true;
			else
				return false;
		}

		public HostIcmp() : base()
		{
			responseTimeOut = 100;
			retryAttempts = 4;
			repliesRequiredForSuccess = 2;
		}
	}
}
