/*
 * Keeps a lock flag per touch ID that callers set and clear, and when the regulator is ready
 * clears any flags still set once no touches remain.
 */
using UnityEngine;

public class TouchHelper : Instance<TouchHelper>
{
	public Regulator timeRegulator = new Regulator(1.0f);

	/// <summary>
	/// Ten slots, so IDs outside 0–9 throw IndexOutOfRangeException in every accessor.
	/// </summary>
	bool[] touchLockedFlags = new bool[10];

    void Update()
    {
        if (this.timeRegulator.isReady(Time.deltaTime))
        {
            // Stale locks are reset only while no finger is down, catching touches that ended
            // without releaseTouch.
            if (Input.touchCount == 0)
            {
                for (int touchID = 0; touchID < this.touchLockedFlags.Length; touchID++)
                {
                    if (touchLockedFlags[touchID])
                    {
                        Debug.Log("touch count is 0, but this not release:" + touchID);
                        this.touchLockedFlags[touchID] = false;
                    }
                }
            }
        }
    }

	public void lockTouch(int touchID)
	{
		this.touchLockedFlags[touchID] = true;
	}

	public void releaseTouch(int touchID)
	{
		this.touchLockedFlags[touchID] = false;
	}

	public bool isTouchLocked(int touchID)
	{
		return this.touchLockedFlags[touchID];
	}

	public void clear(){
		for (int touchID = 0; touchID < this.touchLockedFlags.Length; touchID++) {
			this.touchLockedFlags [touchID] = false;
		}
	}
}
