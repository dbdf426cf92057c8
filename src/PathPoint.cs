/*
 * Marks one point of a BezierPath; it must be a child of the object holding that path, and its
 * gizmo pass refreshes Point and Tangent from the transform and Handle for the path to read.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class PathPoint : MonoBehaviour
{
	private void Awake()
	{
		this.path = base.transform.parent.GetComponent<BezierPath>();
		this.BezierCurve = new BezierCurve(Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero);
	}

	private void OnDrawGizmos()
	{
		this.Point = base.transform.position;
		// Handle is an offset, so Tangent is the outgoing handle's world position.
		this.Tangent = this.Point + this.Handle;
		Gizmos.matrix = base.transform.localToWorldMatrix;
		Gizmos.color = this.path.Color;
		Gizmos.DrawCube(Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
	}

	[ContextMenu("Print Bezier Curves")]
	private void Debug00()
	{
		Debug.Log(this.BezierCurve);
	}

	[HideInInspector]
	public Vector3 Point;

	[HideInInspector]
	public Vector3 Tangent;

	public Vector3 Handle;

	private BezierPath path;

	public BezierCurve BezierCurve = new BezierCurve(Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero);
}
