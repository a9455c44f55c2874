/// <summary>
/// Static state that outlives scene changes: the stars flag and the chosen level.
/// </summary>
public static class GameParameters 
{
	public static bool useStarsSystem;
	public static int currentLevel;
}
