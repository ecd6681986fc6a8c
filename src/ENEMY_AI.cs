/// <summary>
/// Enumerates the two enemy AI modes a caller can select.
/// </summary>
public enum ENEMY_AI { ASTAR_TO_PLAYER, LODE_RUNNER_CLONE };
