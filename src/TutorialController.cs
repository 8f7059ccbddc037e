using UnityEngine;

/// <summary>
/// Shows one tip at a time and remembers which first-time hints were given.
/// </summary>
public class TutorialController : Instance<TutorialController>
{
	public bool isOpenCupboard;
	public bool isClickElec;
	public bool isSeeMonsterPicture;
	public bool isOpenMonitor;
	public bool isReachSurveillanceRoom;
	public bool isOutRoom;

	public MyText textTip;

	/// <summary>
	/// One tip per TutorialType, in its order.
	/// </summary>
	static string[] tips = new string[] {
		"The CD only plays in the clothes room",
		"The music keeps the man without a head away",
		"The electric room needs a key",
		"Light a gallery to close its door",
		"This door is locked",
		"Use the key next to the electric room door",
		"The key opened the door: more power",
		"The lift is pressed",
		"Tap the cupboard to hide in it",
		"Tap a camera to watch its room",
		"Do not look at the pictures too long",
		"This prop is already used tonight"
	};

	public void init()
	{
		hideTip();
	}

	public void getTutorial(TutorialType type)
	{
		showTip(tips[(int)type]);
	}

	public void hideTutorial(float delay)
	{
		Invoke("hideTip", delay);
	}

	void hideTip()
	{
		textTip.hide();
	}

	public void hideTipWhileAttack()
	{
		CancelInvoke("hideTip");
		hideTip();
	}

	/// <summary>
	/// Puts the tip behind the screens (true) or in front of them.
	/// </summary>
	public void changeTipDeep(bool isDeep)
	{
		textTip.transform.position = MathHelper.setZ(textTip.transform.position, isDeep ? 0 : 50);
	}

	public void refeshDayOneTips()
	{
		if (TimeController.currentDay == 1)
		{
			showTip("Find the surveillance room before the clown finds you");
			hideTutorial(4);
		}
	}

	public void refeshDaySevenTips()
	{
		showTip("The last map shows the way out of gallery 18");
		hideTutorial(4);
	}

	void showTip(string tip)
	{
		CancelInvoke("hideTip");
		textTip.text = tip;
		textTip.show();
	}
}
