/*
 * Reports whether an action can run: a null or empty ErrorMessage means available, and any other
 * text gives the reason it cannot run.
 */
namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class AvailabilityResult
	{
		private static readonly AvailabilityResult success = new AvailabilityResult();

		public AvailabilityResult()
		{
			ErrorMessage = null;
		}

		public AvailabilityResult(string errorMessage)
		{
			ErrorMessage = errorMessage;
		}

		public static AvailabilityResult Ok
		{
			get
			{
				return success;
			}
		}

		public string ErrorMessage { get; private set; }

		public bool IsAvailable
		{
			get
			{
				return string.IsNullOrEmpty(ErrorMessage);
			}
		}

		/// <summary>
		/// Reads IsAvailable on the argument, so the value must not be null.
		/// </summary>
		public static implicit operator bool(AvailabilityResult value)
		{
			return value.IsAvailable;
		}

		public static AvailabilityResult Error(string errorMessage)
		{
			return new AvailabilityResult(errorMessage);
		}
	}
}
