// The host's scene builder: each scene is a Build_<Name> method in a file of example/Scenes/.
using System.Reflection;

public static partial class Scenes
{
	public static void Build(string name)
	{
		MethodInfo method = typeof(Scenes).GetMethod("Build_" + name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
		{
			System.Console.WriteLine("no scene named " + name);
			return;
		}
		method.Invoke(null, null);
	}
}
