using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in engine afresh, with its own PlayerPrefs file.</summary>
public abstract class HostTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	protected readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		Scenes.Register();
		Engine.Reset(prefs);
	}

	/// <summary>Runs typed commands, as the start program does.</summary>
	protected string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string c in commands) Commands.Run(c, output);
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		File.Delete(prefs);
	}
}
