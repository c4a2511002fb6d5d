/*
 * Declares an internal class with no members and no behavior.
 */
namespace Alvero.Syvirix.API
{
	class ChangeDealerSubscription
	{
		
	}
}
