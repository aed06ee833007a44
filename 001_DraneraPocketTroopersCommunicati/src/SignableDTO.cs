/*
 * Data falls back to ToString(), so subclasses shape it by overriding ToString.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public abstract class SignableDTO
	{
		public string Signature { get; set; }

		public virtual string Data
		{
			get { return ToString(); }
		}
	}
}
