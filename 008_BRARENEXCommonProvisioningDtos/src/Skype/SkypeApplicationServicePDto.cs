/*
 * Holds one Skype application service name, stored and returned unchanged through its backing
 * field.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeApplicationServicePDto
	{
		private string _applicationServiceName;

		public string ApplicationServiceName
		{
			get => _applicationServiceName;
			set => _applicationServiceName = value;
		}
	}
}
