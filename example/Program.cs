using UnityEngine;
using System.IO;

/// <summary>
/// Starts the game on the device and plays the device script named on the command line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			System.Console.Error.WriteLine("usage: example <device script>");
			return 2;
		}
		Device device = Device.start();
		foreach (string line in File.ReadAllLines(args[0]))
		{
			string shown = device.run(line);
			if (shown != null)
			{
				System.Console.Write(shown);
			}
			if (Application.isQuitRequested)
			{
				break;
			}
		}
		return 0;
	}
}
