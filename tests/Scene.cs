/*
 * Base for every test class. It resets the engine and redirects Console.Out around each test, and
 * offers helpers to build components and paths and to compare vectors. Tests run one at a time
 * because the console and the engine's scene are shared process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene in edit mode and reads what the stand-ins print.
/// </summary>
public class Scene : IDisposable
{
	protected StringWriter output = new StringWriter();
	/// <summary>
	/// Keeps the real console so Dispose can restore it.
	/// </summary>
	private TextWriter console = Console.Out;

	public Scene()
	{
		Engine.Clear();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Clear();
	}

	protected static T Make<T>(string pName, Vector3 pPosition = default(Vector3)) where T : Component, new()
	{
		var gameObject = new GameObject(pName);
		gameObject.transform.position = pPosition;
		return gameObject.AddComponent<T>();
	}

	protected static MovePath MakePath(params Vector3[] pPoints)
	{
		var path = Make<MovePath>("Path");
		// Points are parented under the path and kept in argument order; with no arguments the
		// path is empty.
		path.points = new System.Collections.Generic.List<MovePoint>();
		foreach (var point in pPoints)
		{
			var movePoint = Make<MovePoint>("MovePoint", point);
			movePoint.transform.parent = path.transform;
			path.points.Add(movePoint);
		}
		return path;
	}

	protected static void Near(Vector3 pExpected, Vector3 pActual)
	{
		// Vectors count as equal within 0.01 units of distance.
		Assert.True(Vector3.Distance(pExpected, pActual) < 0.01f, "expected " + pExpected + " but was " + pActual);
	}
}
