/// <summary>
/// The first six members take GP_QuestState's values 1 to 6, so renumbering that enum changes them.
/// SELECT_COMPLETED_UNCLAIMED is 101 and SELECT_ENDING_SOON follows as 102.
/// </summary>
public enum GP_QuestsSelect {
	/**
	 * Quest is upcoming.
	 */
	SELECT_UPCOMING = GP_QuestState.STATE_UPCOMING,
	/**
	 * Quest is open (ready to be accepted).
	 */
	SELECT_OPEN = GP_QuestState.STATE_OPEN,
	/**
	 * Quests that have been accepted but is still in progress.
	 */
	SELECT_ACCEPTED = GP_QuestState.STATE_ACCEPTED,
	/**
	 * Quest has been completed (all of its milestones have been reached) but some
	 * milestones can still be claimed.
	 */
	SELECT_COMPLETED = GP_QuestState.STATE_COMPLETED,
	/**
	 * Quest has expired.
	 */
	SELECT_EXPIRED = GP_QuestState.STATE_EXPIRED,
	/**
	 * Quest has failed.
	 */
	SELECT_FAILED = GP_QuestState.STATE_FAILED,
	/**
	 * Quest has been completed but there are milestones that have not been claimed.
	 */
	SELECT_COMPLETED_UNCLAIMED = 101,
	/**
	 * Accepted quests that are ending soonest.
	 */
	SELECT_ENDING_SOON
}
