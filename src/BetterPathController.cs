/*
 * Moves the object along a BezierPath by advancing a parameter t, one whole unit per segment
 * between consecutive points. Looping restarts from the first point when the last is reached;
 * ping-pong reverses speed at either end.
 */
using UnityEngine;

internal class BetterPathController : MonoBehaviour
{
	private void Update()
	{
		int index = this.path.PathPoints.Count - 1;
		// GetPositionOnPath clamps t, so once t passes the last index the position equals the last
		// point exactly, which the checks below test for.
		this.t += this.speed * Time.deltaTime;
		base.transform.position = this.path.GetPositionOnPath(this.t);
		if (this.loop && base.transform.position == this.path.PathPoints[index].transform.position)
		{
			base.transform.position = this.path.PathPoints[0].transform.position;
			this.t = 0f;
			this.t += this.speed * Time.deltaTime;
			base.transform.position = this.path.GetPositionOnPath(this.t);
		}
		if (this.ping_pong)
		{
			if (base.transform.position == this.path.PathPoints[index].transform.position)
			{
				this.speed = -this.speed;
				this.t += this.speed * Time.deltaTime;
				base.transform.position = this.path.GetPositionOnPath(this.t);
			}
			if (base.transform.position == this.path.PathPoints[0].transform.position)
			{
				this.speed = -this.speed;
				this.t += this.speed * Time.deltaTime;
				base.transform.position = this.path.GetPositionOnPath(this.t);
			}
		}
	}

	public BezierPath path;

	public bool loop;

	public bool ping_pong;

	private float t;

	public float speed = 1f;
}
