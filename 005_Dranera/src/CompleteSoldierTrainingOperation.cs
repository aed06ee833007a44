using Dranera.Unity.Common.Networking.Rest;

public class CompleteSoldierTrainingOperation : SoldierOperation
{
	/// <summary>
	/// Posts the finish of a soldier's training to the given url.
	/// </summary>
	public CompleteSoldierTrainingOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, string url) : base(webClient, operationsFailureHandler, url)
	{
		base.RestRequestType = RequestType.POST;
	}
}
