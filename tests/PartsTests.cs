/*
 * Tests parts of the program on their own: the error dialog, the ICMP packet class, StringCrypt,
 * RegCode and SMTPMailer. SmtpServer runs a local SMTP server process on a free port for the mail
 * tests, and Mails reads what that server received from its Maildir. Disposing SmtpServer kills
 * the process and waits for it to exit.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DALNERIO.Tests
{
	/// <summary>
	/// An SMTP server on this machine, Debian's aiosmtpd, keeping what it receives in a Maildir
	/// </summary>
	public class SmtpServer : IDisposable
	{
		public readonly int Port;
		public readonly string MailDir = Path.Combine(Path.GetTempPath(), "servicemonitor-mail-" + Guid.NewGuid().ToString("N"));
		private readonly Process server;

		public SmtpServer()
		{
			// Binding port 0 lets the system pick a free port, which is read and then released for
			// the server.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + Port + " -c aiosmtpd.handlers.Mailbox " + MailDir) { UseShellExecute = false });
			// The constructor returns only once a TCP connection to the port succeeds.
			AppHost.Until(() =>
			{
				try { new TcpClient("127.0.0.1", Port).Close(); return true; }
				catch (SocketException) { return false; }
			});
		}

		public string[] Mails()
		{
			string folder = Path.Combine(MailDir, "new");
			// Before any mail arrives there is no new folder, so an empty array comes back.
			if (!Directory.Exists(folder)) return new string[0];
			string[] files = Directory.GetFiles(folder);
			// Files are sorted by name so that repeated calls give the same order.
			Array.Sort(files);
			return Array.ConvertAll(files, File.ReadAllText);
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
		}
	}

	public class PartsTests
	{
		[Fact]
		public void ErrorDialogShowsTheHelpAddressOnlyWhereThereIsOne()
		{
			foreach (string help in new[] { "http://www.vendor.example/help/x.html", "" })
			{
				using (ErrorDialog dialog = new ErrorDialog("Title", "Message", help, ErrorDialog.errorDialogIcon.Warn))
				{
					dialog.Show();
					// The help label is shown only for a non-empty address.
					Assert.Equal(help != "", AppHost.Get<Label>(dialog, "labelHelp").Visible);
					Assert.Equal("Message", AppHost.Get<Label>(dialog, "labelMessage").Text);
					dialog.Close();
				}
			}
			// GetIcon maps Stop to the system Hand icon and the question kind to Question.
			Assert.Equal(System.Drawing.SystemIcons.Hand, ErrorDialog.GetIcon(ErrorDialog.errorDialogIcon.Stop));
			Assert.Equal(System.Drawing.SystemIcons.Question, ErrorDialog.GetIcon(ErrorDialog.errorDialogIcon.ERRICON_QUESTION));
		}

		[Fact]
		public void IcmpChecksumMakesThePacketSumToZeroAndAReplyIsReadAfterTheIpHeader()
		{
			Icmp request = new Icmp();
			request.type = (byte)Icmp.Type.EchoRequest;
			byte[] text = Encoding.ASCII.GetBytes("odd text");
			// The 8-byte text goes four bytes into message, and messageSize is 13, so GetBytes
			// gives 13 plus the 4 header bytes, 17. That odd length makes the checksum deal with a
			// last lone byte.
			Buffer.BlockCopy(text, 0, request.message, 4, text.Length);
			request.messageSize = text.Length + 5;
			request.checksum = request.GetChecksum();
			Assert.Equal(request.messageSize + 4, request.GetBytes().Length);
			// a packet that carries its own checksum sums to all ones, whose complement is zero
			Assert.Equal(0, request.GetChecksum());

			byte[] received = new byte[1024];
			// 0x45 is IPv4 with a 20-byte header, so the ICMP header starts at byte 20 and its
			// message at byte 24; the length passed ends where the text ends.
			received[0] = 0x45;
			received[20] = (byte)Icmp.Type.EchoReply;
			received[21] = 3;
			Buffer.BlockCopy(text, 0, received, 24, text.Length);
			Icmp reply = new Icmp(received, 24 + text.Length);
			Assert.Equal((byte)Icmp.Type.EchoReply, reply.type);
			Assert.Equal(3, reply.code);
			// messageSize is the length passed less 24, which is the text's 8 bytes.
			Assert.Equal(text.Length, reply.messageSize);
			Assert.Equal("odd text", Encoding.ASCII.GetString(reply.message, 0, reply.messageSize));
		}

		[Fact]
		public void StringCryptGivesBackWhatItEncrypted()
		{
			DESCryptoServiceProvider key = new DESCryptoServiceProvider();
			byte[] secret = StringCrypt.Encrypt("pa55 wörd", key);
			// The encrypted bytes do not show the text, and even empty text survives the round
			// trip.
			Assert.DoesNotContain("pa55", Encoding.UTF8.GetString(secret));
			Assert.Equal("pa55 wörd", StringCrypt.Decrypt(secret, key));
			Assert.Equal("", StringCrypt.Decrypt(StringCrypt.Encrypt("", key), key));
		}

		[Fact]
		public void RegCodeRefusesAWrongCodeAndAnEmptyRegistration()
		{
			string product = "ServiceMonitor" + "2" + "Copyright";
			// A code of the right length but wrong value, an empty code, and the empty
			// registration are all refused.
			Assert.False(RegCode.Validate("user@example.com", "1234512345123451234512345", product));
			Assert.False(RegCode.Validate("user@example.com", "", product));
			// what the constructor reads when nothing was ever registered
			Assert.False(RegCode.Validate("", "00000", product));
		}

		[Fact]
		public void SmtpMailerSendsTheMailAndLogsWhatCannotBeSent()
		{
			using (SmtpServer smtp = new SmtpServer())
			{
				SMTPMailer.SendEmail("<monitor@example.com>", "<ops@example.com>", "", "copy@example.com", "Alert subject", "Alert body",
					"127.0.0.1", smtp.Port, false, "", "");
				// Delivery can finish after SendEmail returns, so the test waits for the file to
				// appear.
				AppHost.Until(() => smtp.Mails().Length == 1);
				string mail = smtp.Mails()[0];
				Assert.Contains("To: ops@example.com", mail);
				Assert.Contains("Subject: Alert subject", mail);
				Assert.Contains("Alert body", mail);
				// With the third address empty no Cc header is written, and the angle brackets
				// around the addresses are gone from the To header.
				Assert.DoesNotContain("Cc:", mail);
			}
			// no server: nothing is thrown to the test thread that sends, and the failure is logged
			SMTPMailer.SendEmail("monitor@example.com", "nobody@example.com", "", "", "s", "b", "127.0.0.1", 1, false, "", "");
			Assert.Contains("The alert e-mail to 'nobody@example.com' could not be sent", AppHost.EventLog());
		}
	}
}
