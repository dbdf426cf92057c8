/*
 * Holds the four control points of one cubic Bezier segment: endpoints p1 and p2 and handles h1
 * and h2, which BezierPath evaluates and refreshes in place through Update.
 */
using System;
using UnityEngine;

public class BezierCurve
{
	public BezierCurve(Vector3 p1, Vector3 h1, Vector3 h2, Vector3 p2)
	{
		this.p1 = p1;
		this.h1 = h1;
		this.h2 = h2;
		this.p2 = p2;
	}

	public void Update(Vector3 p1, Vector3 h1, Vector3 h2, Vector3 p2)
	{
		this.p1 = p1;
		this.h1 = h1;
		this.h2 = h2;
		this.p2 = p2;
	}

	/// <summary>
	/// Lists each control point on its own line, for the debug log menu items.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append("BezierCurve contents:");
		stringBuilder.Append(Environment.NewLine);
		stringBuilder.Append("P1 " + this.p1);
		stringBuilder.Append(Environment.NewLine);
		stringBuilder.Append("H1 " + this.h1);
		stringBuilder.Append(Environment.NewLine);
		stringBuilder.Append("H2 " + this.h2);
		stringBuilder.Append(Environment.NewLine);
		stringBuilder.Append("P2 " + this.p2);
		return stringBuilder.ToString();
	}

	public Vector3 p1;

	public Vector3 h1;

	public Vector3 p2;

	public Vector3 h2;
}
