/*
 * Sends one email over SMTP using credentials held in the object's own fields. Callers fill Temat,
 * Tresc, Host, Uzytkownik, Haslo and the addresses on Mail, may set Attatch, and then call Wyslij.
 * WyslijBladDoAdm builds such a message with a fixed server, sender and recipient, sends it, and
 * ignores the result.
 */
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace SelroTro.Ogolne
{
    public class CLMail
    {
        public string Temat = "";
        public string Tresc = "";
        public string Host = "";
        public string Uzytkownik = "";
        public string Haslo = "";
        public MailMessage Mail = new MailMessage();
        public Attachment Attatch;

        /// <summary>
        /// Makes up to three Send attempts with a two-second pause before each retry, and returns
        /// false only when all three throw. The finally block clears Mail's attachments and
        /// disposes Attatch whether or not sending succeeded.
        /// </summary>
        public bool Wyslij()
        {
            Mail.Subject = Temat;
            Mail.Body = Tresc;

            if (Attatch != null)
                Mail.Attachments.Add(Attatch);

            SmtpClient client = new SmtpClient();
            client.Credentials = new NetworkCredential(this.Uzytkownik, this.Haslo);
            client.Host = Host;

            try
            {
                try
                {
                    client.Send(Mail);
                }
                catch
                {
                    try
                    {
                        Thread.Sleep(2000);
                        client.Send(Mail);
                    }
                    catch
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            client.Send(Mail);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            finally
            {
                Mail.Attachments.Clear();
                if (Attatch != null)
                    Attatch.Dispose();
            }
        }

        /// <summary>
        /// Every failure is swallowed here: Wyslij reports it as false, and that value is
        /// discarded.
        /// </summary>
        public static void WyslijBladDoAdm(string temat, string tresc)
        {
            new CLMail()
            {
                Host = "smtp.mail.example",
                Uzytkownik = "<SMTP_USER>",
                Haslo = "<SMTP_PASSWORD>",
                Temat = temat,
                Tresc = tresc,
                Mail = {
        	From = new System.Net.Mail.MailAddress("backup@mail.example", "Zgłoszenia błędów Profi Biznes"),
        	To = {
        		new System.Net.Mail.MailAddress("it@mail.example"),
        	}
		}
            }.Wyslij();
        }
    }
}
