/*
 * Empty persistent singleton component with no members of its own.
 */
using UnityEngine;

public class AchievementManager : CustomUnitySingletonPersistent<AchievementManager> {
	
}
