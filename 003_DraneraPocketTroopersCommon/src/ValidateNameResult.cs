namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents a result of validation.
	/// </summary>
	public class ValidateNameResult
	{
		/// <summary>
		/// Creates an instance of ValidateNameResult.
		/// </summary>
		/// <param name="isValid">Value whether the specified name is valid or not.</param>
		/// <param name="resultName">The result of the specified name validation.</param>
		public ValidateNameResult(bool isValid, string resultName)
		{
			// ResultName can differ from the name that was checked.
			IsValid = isValid;
			ResultName = resultName;
		}

		/// <summary>
		/// Gets a value whether the specified name is valid or not.
		/// </summary>
		public bool IsValid { get; private set; }

		/// <summary>
		/// Gets a result name of validation.
		/// </summary>
		public string ResultName { get; private set; }
	}
}
