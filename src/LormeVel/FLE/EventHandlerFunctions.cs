/*
 * Handler delegate types, one taking a CEvent argument and one taking none.
 */
namespace LormeVel.FLE {
	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();
}
