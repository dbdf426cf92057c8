// Does the engine's and the editor's part: builds a path and a mover, sends them the messages that
// Unity sends, and prints what happens.
using System;
using UnityEngine;

GameObject pathObject = new GameObject("Path");
BezierPath path = pathObject.AddComponent<BezierPath>();
path.LineSegmentsPerCurve = 4;
Vector3[] positions = { new Vector3(0f, 0f, 0f), new Vector3(4f, 2f, 0f), new Vector3(8f, 0f, 0f) };
GameObject[] points = new GameObject[positions.Length];
for (int i = 0; i < positions.Length; i++)
{
	points[i] = new GameObject("Point" + i);
	points[i].transform.parent = pathObject.transform;
	points[i].transform.position = positions[i];
	points[i].AddComponent<PathPoint>().Handle = new Vector3(1f, 1f, 0f);
}
GameObject mover = new GameObject("Mover");
BetterPathController controller = mover.AddComponent<BetterPathController>();
controller.path = path;
controller.speed = 2f;
controller.ping_pong = true;
// The editor draws the gizmos, which is where Point and Tangent follow the transforms.
foreach (GameObject point in points)
{
	point.SendMessage("OnDrawGizmos");
}
pathObject.SendMessage("OnDrawGizmos");
pathObject.SendMessage("Start");
// The context menu "Print PathPointOrder".
pathObject.SendMessage("Debug01");
Time.deltaTime = 0.25f;
for (int frame = 1; frame <= 12; frame++)
{
	mover.SendMessage("Update");
	Console.WriteLine("Frame " + frame + ": Mover at " + mover.transform.position);
}
