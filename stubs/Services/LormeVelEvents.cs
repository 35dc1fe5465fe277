// Stand-in for the LormeVel FLE event library's event object, the parameter of the game's
// DataEventHandlerFunction delegate (src/LormeVel/FLE/EventHandlerFunctions.cs). Declared, nothing more.
namespace LormeVel.FLE
{
    public class CEvent { }
}
