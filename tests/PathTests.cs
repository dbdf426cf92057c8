/*
 * Checks BezierPath and BetterPathController against the stub engine. The constructor builds a
 * three-point path at (0, 0, 0), (4, 1, 0) and (8, 0, 0), each point with handle (1, 2, 0). It
 * sends OnDrawGizmos to each point, then to the path, and then sends Start, as the editor and
 * engine would. Console output goes to a StringWriter, so gizmo lines, context-menu logs and
 * warnings can be asserted as text. xUnit builds a fresh instance for each test, so every test
 * starts from this same path.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PathTests
{
	private readonly StringWriter output = new StringWriter();

	private readonly GameObject pathObject = new GameObject("Path");

	private readonly BezierPath path;

	public PathTests()
	{
		// Set before any message is sent, so the gizmo output of the setup itself lands in output
		// and is read by GizmosAndContextMenuPrintThePath.
		Console.SetOut(this.output);
		this.path = this.pathObject.AddComponent<BezierPath>();
		for (int i = 0; i < 3; i++)
		{
			GameObject point = new GameObject("Point" + i);
			point.transform.parent = this.pathObject.transform;
			point.transform.position = new Vector3(4f * i, i % 2, 0f);
			point.AddComponent<PathPoint>().Handle = new Vector3(1f, 2f, 0f);
			point.SendMessage("OnDrawGizmos");
		}
		this.pathObject.SendMessage("OnDrawGizmos");
		this.pathObject.SendMessage("Start");
	}

	[Fact]
	public void SamplesTheCurvesThroughThePoints()
	{
		Assert.Equal(new Vector3(0f, 0f, 0f), this.path.GetPositionOnPath(0f));
		Assert.Equal(new Vector3(4f, 1f, 0f), this.path.GetPositionOnPath(1f));
		Assert.Equal(new Vector3(8f, 0f, 0f), this.path.GetPositionOnPath(2f));
		// Curve 0 at 0.5: 0.375 * (1, 2) + 0.375 * ((4, 1) - (1, 2)) + 0.125 * (4, 1).
		Assert.Equal(new Vector3(2f, 0.5f, 0f), this.path.GetPositionOnPath(0.5f));
		// Parameter 7 lies past the last of the two curves, and the path is expected to give its
		// end point.
		Assert.Equal(new Vector3(8f, 0f, 0f), this.path.GetPositionOnPath(7f));
	}

	/// <summary>
	/// Each row gives the flags, the number of 0.5-second frames and the path parameter where the
	/// mover is expected to stand.
	/// </summary>
	[Theory]
	[InlineData(false, false, 6, 2f)]
	[InlineData(true, false, 4, 0.5f)]
	[InlineData(false, true, 7, 0.5f)]
	public void MoverStopsLoopsOrTurnsBack(bool loop, bool pingPong, int frames, float t)
	{
		BetterPathController controller = new GameObject("Mover").AddComponent<BetterPathController>();
		controller.path = this.path;
		controller.loop = loop;
		controller.ping_pong = pingPong;
		Time.deltaTime = 0.5f;
		for (int frame = 0; frame < frames; frame++)
		{
			controller.gameObject.SendMessage("Update");
		}
		Assert.Equal(this.path.GetPositionOnPath(t), controller.transform.position);
	}

	[Fact]
	public void DropsDestroyedPointsRebuildsBrokenOnesAndWarnsWhenEmpty()
	{
		PathPoint broken = this.path.PathPoints[1];
		broken.BezierCurve = null;
		this.pathObject.SendMessage("Debug00");
		PathPoint rebuilt = this.path.PathPoints[1];
		Assert.Equal(3, this.path.PathPoints.Count);
		Assert.NotSame(broken, rebuilt);
		Assert.NotNull(rebuilt.BezierCurve);
		// The rebuilt point must keep the broken one's Point, Tangent and Handle.
		Assert.Equal((broken.Point, broken.Tangent, broken.Handle), (rebuilt.Point, rebuilt.Tangent, rebuilt.Handle));
		UnityEngine.Object.DestroyImmediate(rebuilt);
		this.pathObject.SendMessage("Debug00");
		Assert.Equal(new Vector3(8f, 0f, 0f), this.path.PathPoints[1].Point);
		new GameObject("Empty").AddComponent<BezierPath>().gameObject.SendMessage("Start");
		Assert.Contains("Warning: You cannot have an empty BezierPath", this.output.ToString());
	}

	[Fact]
	public void GizmosAndContextMenuPrintThePath()
	{
		for (int i = 0; i < 3; i++)
		{
			Assert.Contains("DrawCube " + this.path.Color + " at " + new Vector3(4f * i, i % 2, 0f) + " size", this.output.ToString());
		}
		string[] lines = this.output.ToString().Split("DrawLine " + this.path.LineColor + " from ");
		// Splitting on the prefix yields one piece more than it has occurrences, so 41 pieces mean
		// 40 lines, 20 for each of the two curves.
		Assert.Equal(2 * 20 + 1, lines.Length);
		Assert.StartsWith("(0.00, 0.00, 0.00)", lines[1]);
		Assert.EndsWith("to (8.00, 0.00, 0.00)" + Environment.NewLine, lines[40]);
		this.path.ShowLineHandles = true;
		this.output.GetStringBuilder().Clear();
		this.pathObject.SendMessage("OnDrawGizmos");
		Assert.Equal(2 * 22 + 1, this.output.ToString().Split("DrawLine " + this.path.LineColor).Length);
		this.output.GetStringBuilder().Clear();
		this.pathObject.SendMessage("Debug01");
		Assert.StartsWith("Point0 " + this.path.PathPoints[0].BezierCurve + Environment.NewLine + "Point1 ", this.output.ToString());
	}
}
