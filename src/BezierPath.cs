/*
 * Chains cubic Bezier curves through the PathPoint children of this object and evaluates positions
 * along them. UpdateBezierCurves syncs the PathPoints list with those children and rewrites each
 * point's curve, at Start and before each gizmo draw; GetPositionOnPath then picks a curve and
 * CalculateBezierPoint evaluates it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BezierPath : MonoBehaviour
{
	public bool ShowLineHandles;

	public Color Color = Color.cyan;

	public Color LineColor = Color.magenta;

	public int LineSegmentsPerCurve = 20;

	[HideInInspector]
	public List<PathPoint> PathPoints = new List<PathPoint>();

	private void Start()
	{
		this.UpdateBezierCurves();
	}

	private void OnDrawGizmos()
	{
		this.UpdateBezierCurves();
		Gizmos.matrix = Matrix4x4.identity;
		Gizmos.color = this.LineColor;
		// The last point owns no drawable curve, so only Count - 1 segments are drawn, each as
		// LineSegmentsPerCurve straight lines.
		for (int i = 0; i < this.PathPoints.Count - 1; i++)
		{
			BezierCurve bc = this.PathPoints[i].BezierCurve;
			for (int j = 0; j < this.LineSegmentsPerCurve; j++)
			{
				Gizmos.DrawLine(this.CalculateBezierPoint((float)j / this.LineSegmentsPerCurve, bc), this.CalculateBezierPoint((float)(j + 1) / this.LineSegmentsPerCurve, bc));
			}
			if (this.ShowLineHandles)
			{
				Gizmos.DrawLine(bc.p1, bc.h1);
				Gizmos.DrawLine(bc.p2, bc.h2);
			}
		}
	}

	private void Rebuild()
	{
		List<PathPoint> list = new List<PathPoint>(this.PathPoints);
		foreach (PathPoint pathPoint in list)
		{
			// Swaps each point for a fresh component with the same Point, Tangent and Handle; the
			// destroyed original later compares equal to null and is pruned.
			PathPoint replacement = pathPoint.gameObject.AddComponent<PathPoint>();
			replacement.Point = pathPoint.Point;
			replacement.Tangent = pathPoint.Tangent;
			replacement.Handle = pathPoint.Handle;
			UnityEngine.Object.DestroyImmediate(pathPoint);
			this.PathPoints.Add(replacement);
		}
	}

	private void CheckPathPointsForNulls()
	{
		foreach (PathPoint pathPoint in this.PathPoints)
		{
			if (pathPoint.BezierCurve == null)
			{
				Debug.LogWarning("A BezierCurve was about to throw a NullReferenceException! Did you duplicate a duplicate? That is not always working correctly. I'w working on it..");
				this.Rebuild();
				return;
			}
		}
	}

	private void UpdateBezierCurves()
	{
		this.CheckPathPointsForNulls();
		List<PathPoint> list = new List<PathPoint>(this.PathPoints);
		foreach (PathPoint pathPoint in list)
		{
			// Unity's overloaded equality makes destroyed components compare equal to null, so
			// this prunes points whose objects were deleted.
			if (pathPoint == null)
			{
				this.PathPoints.Remove(pathPoint);
			}
		}
		foreach (PathPoint pathPoint in base.GetComponentsInChildren<PathPoint>())
		{
			if (!this.PathPoints.Contains(pathPoint))
			{
				this.PathPoints.Add(pathPoint);
			}
		}
		if (this.PathPoints.Count <= 0)
		{
			Debug.LogWarning("You cannot have an empty BezierPath. Remove the top node if you wanted to destroy it, or undo your deletion.");
			return;
		}
		for (int i = 0; i < this.PathPoints.Count - 1; i++)
		{
			// The incoming handle at the next point mirrors its Handle: with Point (5,0,0) and
			// Handle (1,0,0) it lands at (4,0,0).
			Vector3 h = this.PathPoints[i + 1].Point - this.PathPoints[i + 1].Handle;
			this.PathPoints[i].BezierCurve.Update(this.PathPoints[i].Point, this.PathPoints[i].Tangent, h, this.PathPoints[i + 1].Point);
		}
		// The last curve keeps only its start point, so GetPositionOnPath at t = Count - 1
		// evaluates it at 0 and returns that point's position.
		this.PathPoints[this.PathPoints.Count - 1].BezierCurve.Update(this.PathPoints[this.PathPoints.Count - 1].Point, this.PathPoints[this.PathPoints.Count - 1].Tangent, Vector3.zero, Vector3.zero);
	}

	public Vector3 CalculateBezierPoint(float t, BezierCurve bc)
	{
		float u = 1f - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;
		Vector3 point = uuu * bc.p1;
		point += 3f * uu * t * bc.h1;
		point += 3f * u * tt * bc.h2;
		return point + ttt * bc.p2;
	}

	public Vector3 GetPositionOnPath(float t)
	{
		// Example with four points: t = 2.25 selects the curve owned by point 2 and evaluates it
		// at 0.25.
		t = Mathf.Clamp(t, 0f, this.PathPoints.Count - 1);
		int index = (int)t;
		BezierCurve bc = this.PathPoints[index].BezierCurve;
		return this.CalculateBezierPoint(t - index, bc);
	}

	[ContextMenu("Update Bezier Curves")]
	private void Debug00()
	{
		this.UpdateBezierCurves();
	}

	[ContextMenu("Print PathPointOrder")]
	private void Debug01()
	{
		foreach (PathPoint pathPoint in this.PathPoints)
		{
			Debug.Log(pathPoint.transform.name + " " + pathPoint.BezierCurve);
		}
	}
}
