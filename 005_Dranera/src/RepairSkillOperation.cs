using Dranera.Unity.Common.Networking.Rest;

public sealed class RepairSkillOperation : SkillOperation
{
	/// <summary>
	/// Requests a skill repair with a GET to the given url.
	/// </summary>
	public RepairSkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, string url) : base(webClient, operationsFailureHandler, url)
	{
		base.RestRequestType = RequestType.GET;
	}
}
