/*
 * Delegate for a thread entry point that takes no arguments.
 */
namespace LegacySystem
{
	public delegate void ThreadStart();
}
