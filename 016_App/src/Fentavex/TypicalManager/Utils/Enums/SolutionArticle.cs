/*
 * One value, 0, with two names; ToString may return either.
 */
namespace Fentavex.TypicalManager.Utils.Enums
{
	public enum SolutionArticle
	{
		CountAttributes,
		ACount_attribute = CountAttributes
	}
}
