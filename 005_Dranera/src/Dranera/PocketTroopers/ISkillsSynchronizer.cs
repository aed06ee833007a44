/*
 * Declares a single void operation keyed by an integer soldier id.
 */
namespace Dranera.PocketTroopers
{
    public interface ISkillsSynchronizer
    {
        void SynchronizeSkills(int soldierId);
    }
}
