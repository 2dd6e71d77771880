/*
 * Sends a one-time-password SMS through an HTTP form post and reports the result as JSON. The
 * gateway deserializes the JSON provider configuration and the OTP detail, then hands them and the
 * recipient to a new client. It serializes the status that comes back. The client fills the
 * template, posts a URL-encoded form with Basic credentials, and reads an XML error body on any
 * status other than 201.
 */
using System.Text;
using BRARENEX.SMSGateways.Dtos;
using System.Security.Cryptography;
using System;
using System.IO;
using Autofac;
using BRARENEX.Common.Hooks.Interfaces;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace BRARENEX.SMSGateways.Twilio
{
	/// <summary>
	/// Provider settings read from the typeConfig JSON. SMSText is the template with {OTP} and
	/// {ExpiryTime} placeholders, and ApiURL is the endpoint the form is posted to.
	/// </summary>
	public class TwilioCredentials
	{
		private string phoneNumber;
		private string accountSid;
		private string authToken;
		private string smsText;
		private string apiUrl;

		public string PhoneNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.phoneNumber;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.phoneNumber = value;
			}
		}
		public string AccountSid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.accountSid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.accountSid = value;
			}
		}
		public string AuthToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.authToken;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.authToken = value;
			}
		}
		public string SMSText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.smsText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.smsText = value;
			}
		}
		public string ApiURL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.apiUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.apiUrl = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TwilioCredentials()
			: base()
		{
		}
	}

	public class Twilio : ISMSGateway
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SendOtp(string typeConfig, string userProfile, string otpDetail)
		{
			// Newtonsoft matches JSON keys to properties case-insensitively; unknown keys are
			// ignored and missing ones stay null.
			var twilioCredentials = JsonConvert.DeserializeObject<TwilioCredentials>(typeConfig);

			var otpDetailDto = JsonConvert.DeserializeObject<OTPDto>(otpDetail);

			// userProfile is passed straight through as the recipient number.
			var status = new TwilioClient().SendMessage(twilioCredentials, otpDetailDto, userProfile);

			return JsonConvert.SerializeObject(status);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Twilio()
			: base()
		{
		}
	}

	public class TwilioClient
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatusDto SendMessage(TwilioCredentials twilioCredentials, OTPDto otpDetail,string phoneNnmber)
		{
			// These ServicePointManager settings are static and apply to the whole process, not
			// only this call.
			ServicePointManager.Expect100Continue = true;
           
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string requestUrl = twilioCredentials.ApiURL;

            StatusDto status = new StatusDto();

            HttpClientHandler handler = new HttpClientHandler();

            handler.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

            HttpClient httpClient = new HttpClient(handler);

            // Example: template "Code {OTP} expires in {ExpiryTime}" with OTP "4821" and
            // ExpiryTime "5 min" gives "Code 4821 expires in 5 min". Escaping then turns each
            // space into %20. A null OTP or expiry removes its placeholder, while a null template
            // throws.
            var message = twilioCredentials.SMSText.Replace("{OTP}", otpDetail.OTP);

            message = message.Replace("{ExpiryTime}", otpDetail.ExpiryTime);

            message = Uri.EscapeDataString(message);

            // Each value is escaped separately, so a + or & in the number or text cannot split the
            // form fields.
            var body = $"From={Uri.EscapeDataString(twilioCredentials.PhoneNumber)}&Body={message}&To=" + Uri.EscapeDataString(phoneNnmber);

            var content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");

			// Basic authentication uses the base64 of the UTF-8 bytes of "AccountSid:AuthToken".
			var Data = twilioCredentials.AccountSid + ":" + twilioCredentials.AuthToken;

			byte[] EncDataByte = UTF8Encoding.UTF8.GetBytes(Data);

			var EncPassword = Convert.ToBase64String(EncDataByte);

			httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", EncPassword);

			// .Result blocks the calling thread until the response arrives, and network failures
			// surface as an AggregateException.
			var httpResponse = httpClient.PostAsync(requestUrl, content).Result;

            status.IsSuccess = httpResponse.StatusCode == HttpStatusCode.Created;

            // A non-XML or differently rooted error body makes Deserialize throw instead of
            // returning a status.
            if (httpResponse.StatusCode != HttpStatusCode.Created)
            {
                // DTDs are rejected and no external resources are resolved while the response is
                // read.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

                using (var reader = XmlReader.Create(httpResponse.Content.ReadAsStreamAsync().Result, readerSettings))
                {
                    var restException = (RestException)new XmlSerializer(typeof(RestException)).Deserialize(reader);

                    status.ErrorDesc = restException.Message;

                    status.ErrorDetails = restException.MoreInfo;
                }
            }

            return status;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TwilioClient()
			: base()
		{
		}
	}
}
