/*
 * Two modes in which a color key sets transparency.
 */
namespace Twins.General
{
	public enum TransparencyMode
	{
		ColorKeyTransparent,
		ColorKeyOpaque
	}
}
