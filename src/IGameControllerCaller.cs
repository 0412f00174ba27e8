/*
 * Declares a single call made against a GameController that yields a ServerMessage.
 */
namespace EuropeEngulfed.NET
{
	internal interface IGameControllerCaller
	{
		ServerMessage CallGameController(GameController server);
	}
}
