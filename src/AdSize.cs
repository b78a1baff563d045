/// <summary>
/// Holds banner ad sizes in pixels; AdViewport and GameViewport read the iPhone pair to split the
/// screen.
/// </summary>
[System.Serializable]
public class AdSize
{
	[System.NonSerialized]
	public static int IPHONE_WIDTH = 320;
	
	[System.NonSerialized]
	public static int IPHONE_HEIGHT = 50;
	
	[System.NonSerialized]
	public static int ANDROID_WIDTH = 480;
	
	[System.NonSerialized]
	public static int ANDROID_HEIGHT = 50;
}
