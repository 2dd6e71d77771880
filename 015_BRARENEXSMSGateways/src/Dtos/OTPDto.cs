/*
 * Carries the one-time code and its expiry text, which the SMS client substitutes into the {OTP}
 * and {ExpiryTime} placeholders of the message template; it is filled by JSON deserialization.
 */
using System.Runtime.CompilerServices;

namespace BRARENEX.SMSGateways.Dtos
{
	public class OTPDto
	{
		private string otp;

		private string expiryTime;

		public string OTP
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.otp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.otp = value;
			}
		}
		public string ExpiryTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.expiryTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.expiryTime = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OTPDto()
			: base()
		{
		}
	}
}
