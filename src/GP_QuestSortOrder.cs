/// <summary>
/// SORT_ORDER_RECENTLY_UPDATED_FIRST is 0 and the default.
/// </summary>
public enum GP_QuestSortOrder {
	/**
	 * Quests with the most recent "last modification" timestamp will be
	 * returned first.
	 */
	SORT_ORDER_RECENTLY_UPDATED_FIRST,
	/**
	 * Quests ending soonest will be returned first. Useful when displaying
	 * quests that are on "limited time offer".
	 */
	SORT_ORDER_ENDING_SOON_FIRST
}
