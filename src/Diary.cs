/*
 * Plays the "diaryleft" clip by hand from real time, so its pace ignores Time.timeScale.
 * playAnimation and playAnimation_reverse set the direction and reset the timing fields. Update
 * then adds or subtracts the real seconds since the last frame, writes the result as
 * normalizedTime and samples the clip. When the clip crosses its midpoint, the diary image and
 * text move in depth once per play, and the clip stops at either end.
 */
using UnityEngine;

public class Diary : MonoBehaviour {

	const string animation_name = "diaryleft";

	public GUITexture imgDiary;
	public GUIText textDiary;

	bool isPlayingReverse;

	const float DiaryAtFront = 0.8f;
	const float DiaryAtInside = 0.1f;

	public bool isChangeZPos;

	AnimationState animState;
	Animation myAnimation;

	float curTime;
	float deltaTime;
	float lastFrameTime;

	float progressTime;

	// Use this for initialization
	void Start () {
		if(animation != null) {
			animState = animation[animation_name];
			myAnimation = animation;
		}
	}

	public void setAtInside() {
		// isChangeZPos makes the depth change happen once per play; only playAnimation and
		// playAnimation_reverse clear it.
		if(isChangeZPos) {
			return;
		}
		isChangeZPos = true;
		imgDiary.transform.position = MathHelper.setZ(imgDiary.transform.position, DiaryAtInside + UIPause.instance.uiDepth);
		textDiary.transform.position = MathHelper.setZ(textDiary.transform.position, 0.2f + UIPause.instance.uiDepth);
	}

	public void setAtFront() {
		if(isChangeZPos) {
			return;
		}
		isChangeZPos = true;
		imgDiary.transform.position = MathHelper.setZ(imgDiary.transform.position, DiaryAtFront + UIPause.instance.uiDepth);
		// In both placements the text sits 0.1 further along z than the image (0.1/0.2 and
		// 0.8/0.9, each plus uiDepth).
		textDiary.transform.position = MathHelper.setZ(textDiary.transform.position, DiaryAtFront + 0.1f + UIPause.instance.uiDepth);
	}
 
	public void setText(int index) {
		if(index < 0) {
			textDiary.text = string.Empty;
			return;
		}
		textDiary.text = Global.Diary[index];
	}

	public void playAnimation()
    {
        animation[animation_name].time = 0;
        animation[animation_name].speed = 1;
        animation.Play();
		isPlayingReverse = false;
		isChangeZPos = false;
		curTime = 0;
		deltaTime = 0;
		lastFrameTime = 0;
		progressTime = 0;
	}
	
	public void playAnimation_reverse()
	{
		animation[animation_name].time = animation[animation_name].length;
		animation[animation_name].speed = -1;
		animation.Play();
		isPlayingReverse = true;
		isChangeZPos = false;
		curTime = 0;
		deltaTime = 0;
		lastFrameTime = 0;
		// Reverse play starts at the full clip length and counts down, so Update subtracts real
		// time from it.
		progressTime = animState.length;
	}

    void Update()
    {
	    if(myAnimation != null) {
			curTime = Time.realtimeSinceStartup;
			// lastFrameTime is 0 right after a reset, so the first frame adds no time instead of
			// the whole time since startup.
			if(lastFrameTime != 0) {
				deltaTime = curTime - lastFrameTime;
			}
			lastFrameTime = curTime;
			
			if(!isPlayingReverse) {
				progressTime += deltaTime;
			} else {
				progressTime -= deltaTime;
			}
			
			// Example: with a 2 s clip, a progressTime of 1.0 gives a normalizedTime of 0.5, which
			// triggers the depth change.
			animState.normalizedTime = progressTime / animState.length;
			if(!isPlayingReverse) {
				if(animState.normalizedTime >= 0.5f) {
					setAtInside();
				}
				if(animState.normalizedTime >= 1f) {
					myAnimation.Stop();
				}
			} else {
				if(animState.normalizedTime <= 0.5f) {
					setAtFront();
				}
				if(animState.normalizedTime <= 0) {
					myAnimation.Stop();
				}
			}
			myAnimation.Sample();
		}
    }
}
