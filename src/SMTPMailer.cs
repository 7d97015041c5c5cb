using System;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;

namespace DALNERIO
{
	/// <summary>
	/// SMTPMailer - sends an alert e-mail through an SMTP server
	/// </summary>
	public class SMTPMailer
	{
		// ----------------------------------------------------------------------------
		// SendEmail - sends one mail; an empty cc or bcc is left out, and the credentials
		//				are given only when the server requires authentication. The callers
		//				run on the test thread, so a failure is logged rather than thrown.
		// ----------------------------------------------------------------------------
		public static void SendEmail(string from, string to, string cc, string bcc, string subject, string body,
			string server, int port, bool useAuth, string username, string password)
		{
			try
			{
				MailMessage mail = new MailMessage(new MailAddress(from), new MailAddress(to));
				if (cc != "") mail.CC.Add(cc);
				if (bcc != "") mail.Bcc.Add(bcc);
				mail.Subject = subject;
				mail.Body = body;
				SmtpClient client = new SmtpClient(server, port);
				if (useAuth) client.Credentials = new NetworkCredential(username, password);
				client.Send(mail);
				mail.Dispose();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("SMTPMailer.SendEmail Exception : " + ex.Message);
				EventLog.WriteEntry("ServiceMonitor", "The alert e-mail to '" + to + "' could not be sent: " + ex.Message, EventLogEntryType.Error);
			}
		}
	}
}
