using Dranera.PocketTroopers;

/// <summary>
/// The recruitment field menu under the name the global-namespace screens use.
/// </summary>
public class RecruitmentFieldScreen : RecruitmentFieldMenuScreen
{
}
