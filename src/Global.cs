/// <summary>
/// Holds a shared DoNotRun flag and three game endings.
/// </summary>
public static class Global
{
    public static bool DoNotRun;

    public enum enumEndGame { WIN, GRENADE_DEATH, EXPLOSION_DEATH }
}
