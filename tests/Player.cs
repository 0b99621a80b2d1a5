using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Types lines into the example as a player would and returns what it printed.</summary>
public abstract class Player
{
	/// <summary>A new run of the example, from the main menu.</summary>
	protected static string Start(params string[] lines)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Example.Start();
		return output + Play(lines);
	}

	protected static string Play(params string[] lines)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string line in lines)
			Example.Run(line);
		return output.ToString();
	}
}
