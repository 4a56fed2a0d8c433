/// <summary>
/// Numbering starts at 1, so STATE_FAILED is 6 and 0 matches no state. GP_QuestsSelect reuses these
/// numbers.
/// </summary>
public enum GP_QuestState {
	/**
	 * State for a quest that is upcoming: that is, its start time
	 * is in the future, and it is not yet available for acceptance.
	 */
	STATE_UPCOMING = 1,
	/**
	 * State for a quest that is open: that is, it has been published
	 * and is available for acceptance.
	 */
	STATE_OPEN,
	/**
	 * State for a quest that has been accepted by a player and is
	 * in progress.
	 */
	STATE_ACCEPTED,
	/**
	 * State for a quest that has been completed but the milestones 
	 * been claimed by the player yet.
	 */
	STATE_COMPLETED,
	/**
	 * State for a quest that has expired.
	 */
	STATE_EXPIRED,
	/**
	 * State for a quest that has failed and can no longer be played.
	 */
	STATE_FAILED
}
