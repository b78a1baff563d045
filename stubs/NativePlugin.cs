// Stand-in for the game's native device plugin (no device here): it prints what it was asked to do.
public static class NativePlugin
{
	public static void showCompleteImage()
	{
		System.Console.WriteLine("[NativePlugin] showCompleteImage");
	}
}
