/*
 * Declares a public request type with no members of its own.
 */
using Alvero.Syvirix.API;

namespace Alvero.Syvirix.API
{
	public class RequestSyvirixFiles : IRequest
	{
	}
}
