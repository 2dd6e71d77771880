/*
 * Holds one Skype registrar pool name, stored and returned unchanged through its backing field.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeRegistrarPoolPDto
	{
		private string _poolName;

		public string PoolName
		{
			get => _poolName;
			set => _poolName = value;
		}
	}
}
