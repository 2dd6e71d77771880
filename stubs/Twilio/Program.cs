// Stand-in for Twilio's SMS API (the service that 015's TwilioClient.SendMessage posts to, which cannot be had
// here), on 127.0.0.1. One account, from its app.config, checked by Basic authentication (account SID and auth
// token) and against the account in the path. Route: 2010-04-01/Accounts/{AccountSid}/Messages: POST (form
// fields From, To, Body) keeps the message and answers 201 with it; GET lists the messages kept since the start.
// Errors answer a <RestException> body (Code, Message, MoreInfo, Status), the shape 015 reads.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace Stubs.Twilio
{
    public static class Program
    {
        /// <summary>
        /// Messages stay in memory for the life of the process, and a GET returns every one of them
        /// in a single unpaged list. Twilio's message list pages its results.
        /// </summary>
        static readonly List<XElement> messages = new List<XElement>();

        public static void Main(string[] args)
        {
            var s = ConfigurationManager.AppSettings;
            string account = s["AccountSid"];
            string auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(account + ":" + s["AuthToken"]));
            string path = "/2010-04-01/Accounts/" + account + "/Messages";
            var listener = new HttpListener();
            listener.Prefixes.Add(s["Prefix"]);
            listener.Start();
            Console.WriteLine("Twilio stand-in listening on " + s["Prefix"]);
            while (true)
            {
                var ctx = listener.GetContext();
                int code = 200;
                XElement answer;
                string route = ctx.Request.Url.AbsolutePath.Replace(".xml", "");
                if (!route.StartsWith("/2010-04-01/Accounts/") || !route.EndsWith("/Messages"))
                    answer = Error(code = 404, 20404, "The requested resource " + ctx.Request.Url.AbsolutePath + " was not found");
                else if (ctx.Request.Headers["Authorization"] != auth || route != path)
                    answer = Error(code = 401, 20003, "Authentication failed: wrong account SID or auth token");
                else if (ctx.Request.HttpMethod == "GET")
                    answer = new XElement("Messages", messages);
                else
                {
                    string body;
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var form = HttpUtility.ParseQueryString(body);
                    string missing = new[] { "To", "From", "Body" }.FirstOrDefault(f => string.IsNullOrEmpty(form[f]));
                    if (missing != null)
                        answer = Error(code = 400, missing == "To" ? 21604 : missing == "From" ? 21603 : 21602,
                            "The '" + missing + "' parameter is required");
                    else
                    {
                        // Only the presence of To, From and Body is checked. Numbers are not
                        // validated and nothing is delivered, whereas Twilio rejects an invalid To
                        // number and sends the SMS.
                        answer = new XElement("Message", new XElement("Sid", "SM" + Guid.NewGuid().ToString("N")),
                            new XElement("AccountSid", account), new XElement("From", form["From"]), new XElement("To", form["To"]),
                            new XElement("Body", form["Body"]), new XElement("Status", "queued"),
                            new XElement("DateCreated", DateTime.UtcNow.ToString("r")));
                        messages.Add(answer);
                        code = 201;
                    }
                }
                try
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
                    ctx.Response.StatusCode = code;
                    ctx.Response.ContentType = "application/xml";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        static XElement Error(int status, int code, string message)
        {
            return new XElement("RestException", new XElement("Code", code), new XElement("Message", message),
                new XElement("MoreInfo", "error " + code), new XElement("Status", status));
        }
    }
}
