namespace Omen
{
    /// <summary>
    /// The game's own clock: the engine's frame time scaled by timeScale, so the game can be
    /// paused without touching the engine's Time.timeScale.
    /// </summary>
    public static class Timer
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            get
            {
                return UnityEngine.Time.deltaTime * timeScale;
            }
        }
    }
}
