/*
 * Maps the XML error body the SMS provider returns when a send fails. XmlSerializer matches
 * elements by the names given in the attributes, so the root must be RestException and child
 * element names must match exactly.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace BRARENEX.SMSGateways.Twilio
{
	/// <summary>
	/// Deserializing a document whose root element has another name throws
	/// InvalidOperationException rather than returning an empty object.
	/// </summary>
	[XmlRoot(ElementName = "RestException")]
	public class RestException
	{
		/// <summary>
		/// All fields are strings, so values are kept as unparsed text; any element missing from
		/// the body leaves its property null.
		/// </summary>
		private string code;
		private string detail;

		private string message;
		private string moreInfo;
		private string status;

		[XmlElement(ElementName = "Code")]
		public string Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.code;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.code = value;
			}
		}

		[XmlElement(ElementName = "Detail")]
		public string Detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.detail;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.detail = value;
			}
		}

		/// <summary>
		/// Message and MoreInfo are the only values the client copies into StatusDto.
		/// </summary>
		[XmlElement(ElementName = "Message")]
		public string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.message;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.message = value;
			}
		}

		[XmlElement(ElementName = "MoreInfo")]
		public string MoreInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moreInfo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moreInfo = value;
			}
		}

		[XmlElement(ElementName = "Status")]
		public string Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.status = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestException()
			: base()
		{
		}
	}
}
