/*
 * Static helpers that hash text, turn titles into URL-friendly slugs and send HTML mail over SMTP.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
namespace Divisima.WebUI.Tools
{
    public class GeneralTool
	{
		public static string getMD5(string _text)
		{
			byte[] textBytes = Encoding.UTF8.GetBytes(_text);
			var cryproMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] byteHash = cryproMD5.ComputeHash(textBytes);
			// BitConverter gives uppercase hex pairs joined by dashes, so removing the dashes
			// leaves a 32-character uppercase string.
			string hash = BitConverter.ToString(byteHash);
			hash = hash.Replace("-", "");

			return hash;

		}

		public static string URLConvert(string _text)
		{
			// Lowercasing first lets the lowercase replacements below also catch uppercase Turkish
			// letters. For example, "Kırmızı Çanta!" becomes "kirmizicanta".
			_text = _text.ToLower();
			_text = _text.Replace("ö", "o");
			_text = _text.Replace("ü", "u");
			_text = _text.Replace("ğ", "g");
			_text = _text.Replace("ı", "i");
			_text = _text.Replace("ş", "s");
			_text = _text.Replace("ç", "c");
			_text = _text.Replace("!", "");
			_text = _text.Replace("(", "");
			_text = _text.Replace(")", "");
			_text = _text.Replace("=", "");
			_text = _text.Replace("?", "");
			_text = _text.Replace("#", "");
			_text = _text.Replace("+", "");
			// Spaces are removed outright rather than turned into dashes, so the collapsing below
			// acts only on dashes already in the text: "a----b" becomes "a-b".
			_text = _text.Replace(" ", "");
			_text = _text.Replace("--", "-");
			_text = _text.Replace("--", "-");
			_text = _text.Replace("--", "-");
			_text = _text.Replace("---", "-");
			_text = _text.Replace("---", "-");
			_text = _text.Replace("---", "-");

			return _text;
		}

		public static void MailGonder(string kime, string konu, string mesaj)
		{
			MailMessage mail = new MailMessage();
			SmtpClient client = new SmtpClient();

			client.Credentials = new NetworkCredential("support@mail.example", "");
			client.EnableSsl = false;
			// SMTP_PORT and SMTP_HOST come from the environment and have fallbacks; a non-numeric
			// port makes int.Parse throw.
			client.Port = int.Parse(Environment.GetEnvironmentVariable("SMTP_PORT") ?? "25");
			client.Host = Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.mail.example";
			client.UseDefaultCredentials = false;

			mail.From = new MailAddress("support@mail.example");
            mail.To.Add(kime);
			mail.Subject = konu;
			mail.Body = mesaj;
			// The body is sent as HTML, and Send blocks until the server responds and throws on
			// failure.
			mail.IsBodyHtml = true;

			client.Send(mail);

		}


	}
}
