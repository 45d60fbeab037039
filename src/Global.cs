/// <summary>
/// Static state that outlives scene loads: current and previous level, a flag.
/// </summary>
public static class Global {
	public static int currLv = 1;
	public static int previousLevel;
	public static bool adShowedAfterLv;
}
