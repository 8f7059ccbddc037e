using UnityEngine;

/// <summary>
/// Says yes once per interval of the time fed to it.
/// </summary>
public class Regulator
{
	float interval;
	float timer;

	public Regulator(float interval)
	{
		this.interval = interval;
	}

	public bool isReady(float deltaTime)
	{
		timer += deltaTime;
		if (timer < interval)
		{
			return false;
		}
		timer -= interval;
		return true;
	}
}
