/*
 * Delegate for a thread entry point that takes a single object argument.
 */
namespace LegacySystem
{
	public delegate void ParameterizedThreadStart(object target);
}
