// Stand-in for the racing game kit: the race manager's player prefab, the race UI's elapsed time
// and the bike controller's speed.
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Manager : MonoBehaviour
	{
		public GameObject HumanRacerPrefab;
	}
}

public class RaceUIMobileSample : MonoBehaviour
{
	/// <summary>Seconds since the race scene started.</summary>
	public static float time;
	float startedAt;

	void Awake()
	{
		startedAt = Time.time;
		time = 0;
	}

	void Update() { time = Time.time - startedAt; }
}

public class MotorControl : MonoBehaviour
{
	/// <summary>km/h, from how far the bike moved in the last frame.</summary>
	public float speed;
	Vector3 last;

	void Start() { last = transform.position; }

	void Update()
	{
		speed = Time.deltaTime > 0 ? (transform.position - last).magnitude / Time.deltaTime * 3.6f : 0;
		last = transform.position;
	}
}
