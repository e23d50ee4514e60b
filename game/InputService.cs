using UnityEngine;

/// <summary>
/// Turns the mouse (the first finger) into gesture events: finger down/up, tap, move and drag.
/// A tap is a press and release without moving more than m_TapMaxDistance pixels; a move (and a drag)
/// begins once the finger moved farther and ends on release.
/// Lives on its own object that DIContainer creates and keeps across levels.
/// </summary>
public class InputService : MonoBehaviour
{
	public delegate void FingerEventHandler(float xPos, float yPos);
	public delegate void FingerUpEventHandler(float xPos, float yPos, float timeHeldDown);

	public event FingerEventHandler OnTap;
	public event FingerEventHandler OnDragBegin;
	public event FingerEventHandler OnDragMove;
	public event FingerEventHandler OnDragEnd;
	public event FingerEventHandler OnFingerDown;
	public event FingerUpEventHandler OnFingerUp;
	public event FingerEventHandler OnFingerMoveBegin;
	public event FingerEventHandler OnFingerMove;
	public event FingerEventHandler OnFingerMoveEnd;

	// how far (in pixels) the finger may move and still count as a tap
	public float m_TapMaxDistance = 10.0f;

	private bool m_FingerIsDown = false;
	private bool m_Moving = false;
	private Vector2 m_StartPos;
	private Vector2 m_LastPos;
	private float m_DownTime;

	void Update()
	{
		// Screen pixels with the origin at the bottom left; Unity maps the first touch onto mouse
		// button 0.
		Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		if (Input.GetMouseButtonDown(0))
		{
			FingerDown(pos);
		}

		if (m_FingerIsDown)
		{
			FingerHeld(pos);

			// FingerHeld runs first, so a last move past the tap distance turns the release into a
			// drag end instead of a tap.
			if (Input.GetMouseButtonUp(0))
			{
				FingerUp(pos);
			}
		}
	}

	private void FingerDown(Vector2 pos)
	{
		m_FingerIsDown = true;
		m_Moving = false;
		m_StartPos = pos;
		m_LastPos = pos;
		m_DownTime = Time.realtimeSinceStartup;

		if (OnFingerDown != null)
		{
			OnFingerDown(pos.x, pos.y);
		}
	}

	private void FingerHeld(Vector2 pos)
	{
		if (!m_Moving)
		{
			// Strictly greater: a move of exactly m_TapMaxDistance still counts as a tap.
			if (Distance(pos, m_StartPos) > m_TapMaxDistance)
			{
				m_Moving = true;
				m_LastPos = pos;

				// the drag begins where the finger went down, the move where the finger is now
				if (OnDragBegin != null)
				{
					OnDragBegin(m_StartPos.x, m_StartPos.y);
				}
				if (OnFingerMoveBegin != null)
				{
					OnFingerMoveBegin(pos.x, pos.y);
				}
			}
		}
		else if (pos.x != m_LastPos.x || pos.y != m_LastPos.y)
		{
			m_LastPos = pos;

			if (OnDragMove != null)
			{
				OnDragMove(pos.x, pos.y);
			}
			if (OnFingerMove != null)
			{
				OnFingerMove(pos.x, pos.y);
			}
		}
	}

	private void FingerUp(Vector2 pos)
	{
		bool wasMoving = m_Moving;
		// Real time, so Time.timeScale does not affect it.
		float timeHeldDown = Time.realtimeSinceStartup - m_DownTime;

		// State is reset before the callbacks, so handlers see the finger already up.
		m_FingerIsDown = false;
		m_Moving = false;

		if (wasMoving)
		{
			if (OnDragEnd != null)
			{
				OnDragEnd(pos.x, pos.y);
			}
			if (OnFingerMoveEnd != null)
			{
				OnFingerMoveEnd(pos.x, pos.y);
			}
		}

		if (OnFingerUp != null)
		{
			OnFingerUp(pos.x, pos.y, timeHeldDown);
		}

		// The tap comes after OnFingerUp and only when no move began.
		if (!wasMoving && OnTap != null)
		{
			OnTap(pos.x, pos.y);
		}
	}

	private static float Distance(Vector2 a, Vector2 b)
	{
		float dx = a.x - b.x;
		float dy = a.y - b.y;
		return (float)System.Math.Sqrt(dx * dx + dy * dy);
	}
}
