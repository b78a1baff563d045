using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host on a data folder of its own and keeps what it logs.
public class Play : IDisposable
{
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "factory-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter Log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Play()
	{
		Directory.CreateDirectory(Path.Combine(Dir, "cache"));
		Console.SetOut(Log);
		// Each start is a fresh process on the device: nothing is left from an earlier one.
		ReservableData.ignoreSave = false;
		EngineHost.Errors.Clear();
		ReservableData.setDataPath(Dir, Path.Combine(Dir, "cache"));
	}

	// Saved progress as the game writes it.
	// robots: the count of each robot id in the factory (FactoryData.robots), none if left out.
	public Play Saved(int money, int grade = 0, MachineKinds kind = MachineKinds.Normal, int fuel = 0, int slot1 = 0, int[] robots = null)
	{
		new UserData { money = money }.save();
		new MachineData { grade = grade, activeMachine = kind, fuel = fuel, slot1 = slot1, slot2 = -1, slot3 = -1, lastLogin = DateTime.Now }.save();
		FactoryData factory = new FactoryData();
		if (robots != null) robots.CopyTo(factory.robots, 0);
		factory.save();
		return this;
	}

	public Play Start()
	{
		Host.Start(Dir);
		return this;
	}

	public string Run(params string[] commands)
	{
		string shown = "";
		foreach (string c in commands) shown += Host.Run(c);
		return shown;
	}

	public static ApplicationController App { get { return ApplicationController.getInstance(); } }

	public void Dispose()
	{
		Host.Run("quit");
		Console.SetOut(console);
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}
}
