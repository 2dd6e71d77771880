/*
 * Reports the outcome of one send attempt, and is serialized to JSON as the gateway's return
 * value.
 */
using System.Runtime.CompilerServices;

namespace BRARENEX.SMSGateways.Dtos
{
	public class StatusDto
	{
		/// <summary>
		/// True only when the provider answered 201 Created.
		/// </summary>
		private bool isSuccess;
		/// <summary>
		/// Both error fields stay null on success; on failure they take the error response's
		/// Message and MoreInfo.
		/// </summary>
		private string errorDesc;
		private string errorDetails;

		public bool IsSuccess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isSuccess;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isSuccess = value;
			}
		}
		public string ErrorDesc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.errorDesc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.errorDesc = value;
			}
		}
		public string ErrorDetails
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.errorDetails;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.errorDetails = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatusDto()
			: base()
		{
		}
	}
}
