// Stand-in for the third-party music clock script on each track prefab (no registry serves it), written
// from its callers: the track's tempo and the current position of its AudioSource in bars, beats and units.
// A bar is 8 beats of 16 units, as the game's code assumes.
using System;
using UnityEngine;

public class Music : MonoBehaviour
{
	public static int UnitPerBeat => 16;

	public static int UnitPerBar => 128;

	// Beats a minute, set by the track prefab.
	public float Tempo;

	static Music current;
	AudioSource source;

	// The newest track to come alive is the one the game plays.
	void Awake()
	{
		current = this;
		source = GetComponent<AudioSource>();
	}

	public static Position Just
	{
		get
		{
			if (current == null) return new Position(0);
			return new Position((int)Math.Floor((double)current.source.time * current.Tempo / 60.0 * UnitPerBeat));
		}
	}

	public struct Position
	{
		public readonly int Bar, Beat, Unit;

		public Position(int units)
		{
			Bar = units / UnitPerBar;
			Beat = units % UnitPerBar / UnitPerBeat;
			Unit = units % UnitPerBeat;
		}
	}
}
