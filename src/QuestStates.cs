/// <summary>
/// Four quest progress states; QuestNotStarted is 0 and the default value.
/// </summary>
public enum QuestStates{
	QuestNotStarted, QuestBegun,QuestInProgress,QuestCompleted
}
