/*
 * Recruits a soldier by field index, generates rookies of a given type, and syncs the rookie list.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IRecruitmentFieldComponent
{
    IAsyncOperation<SoldierOperationEventArgs> RecruitSoldier(int index);

    IAsyncOperation<RecruitmentFieldEventArgs> GenerateRookies(RookiesGenerationType rookiesGenerationType);

    IAsyncOperation<SynchronizeRookiesEventArgs> SynchronizeRookies();
}
