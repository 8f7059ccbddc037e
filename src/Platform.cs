/*
 * Bridges the game to the Android activity through Unity's Java interop. init fetches the current
 * activity from UnityPlayer once. Each static wrapper then forwards to a Java method on it, and
 * does nothing or returns a fixed default (false, 0, 0.5) when there is no activity. The
 * MonoBehaviour part keeps a single instance alive across scene loads, named after its class. Its
 * two instance methods respond to a closed full-screen view and to a purchase by updating the
 * shown UI and the ad-free flag.
 */
using UnityEngine;

public class Platform : MonoBehaviour {

	public static bool willShowChooseDay = false;

	const float FAKE_LOADING_TIME = 5f;

	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;
	/// <summary>
	/// Seconds derived in init from the activity's remaining time; after init it is never below
	/// 0.1.
	/// </summary>
	public static float lanuchWaitTime;
	static bool isInit;
	
	/// <summary>
	/// Purchase ids, indexed by callBilling's id (0 to 5); onPurcaseSuccess maps a returned id back
	/// to its index.
	/// </summary>
	static string[] SKU_ID = new string[] {"sku_199", "sku_499", "sku_999", "sku_1999", "sku_4999", "sku_9999"};

	public static bool hasMainMenuShowFullScreen = false;
	
	private static Platform instance;
	
	private void Awake()
    {
        // A second copy destroys itself, so only the first Platform object persists.
        if(instance != null) {
            Destroy(gameObject);
        } else {
            instance = this;
            gameObject.name = this.GetType().ToString();
            DontDestroyOnLoad(this);
        }
    }
    
    private void OnDestroy()
    {
        // Only the kept instance clears the reference; destroying a duplicate leaves it intact.
        if(this == instance) {
            instance = null;
        }
    }
	
	
	public static void init()
	{
		// Later calls return at once, so the activity is looked up only on the first call.
		if(isInit)
		{
			return;
		}
		isInit = true;
		// UnityPlayer.currentActivity is the activity hosting the Unity player. It can be null,
		// and every wrapper checks for that.
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		if(currentActivity != null)
		{
			// The returned time is divided by 1000 and subtracted from 5. Example: 3000 gives 2 s,
			// and 6000 gives −1, which the clamp below raises to 0.1. With no activity the value
			// is 0, which also becomes 0.1.
			lanuchWaitTime = FAKE_LOADING_TIME - (currentActivity.Call<long>("internalGetTimeLeft") / 1000.0f);
		} else
		{
			lanuchWaitTime = 0;
		}
		if(lanuchWaitTime < 0.1f)
		{
			lanuchWaitTime = 0.1f;
		}
	}

	public static void showFeatureView()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("showFeatureView");
		}
	}

	public void onFullScreenSmallClosed()
	{
		if(Global.isLog)
			Debug.Log("call onFullScreenSmallClosed");
		// Forwards the close event to whichever of these three screens is current; any other
		// current screen ignores it.
		if(Instance<UISwitcher>.instance.getCurrentUI(true) == UIGameOver.instance)
		{
			UIGameOver.instance.onPlatfomFullScreenSmallClosed();
		} else if(Instance<UISwitcher>.instance.getCurrentUI(true) == UIShowTime.instance)
		{
			UIShowTime.instance.onPlatfomFullScreenSmallClosed();
		}  else if(Instance<UISwitcher>.instance.getCurrentUI(true) == UIExitGameDialog.instance)
		{
			UIExitGameDialog.instance.onPlatfomFullScreenSmallClosed();
		}
    }

	public static void setBrightness(float normalize)
	{
		if(currentActivity != null)
		{
			// Example: 0.02 is sent as 0.1, and 0.6 is sent unchanged.
			if(normalize < 0.1f)
			{
				normalize = 0.1f;
			}
			currentActivity.Call("setBrightness", normalize);
		}
	}

	public static float getBrightness()
	{
		if(currentActivity != null)
		{
			return currentActivity.Call<float>("getBrightness");
		} else 
		{
			// Midpoint value returned when there is no activity.
			return 0.5f;
		}
	}

	public static void closeFeatureView()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("closeFeatureView");
		}
	}
    
    public static void showFullScreen(bool exit)
	{
		if (currentActivity != null)
		{
			currentActivity.Call("showFullScreen", exit);
		}
	}

	public static void closeFullScreen()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("closeFullScreen");
		}
	}

	public static bool isFullScreenShowing()
	{
		if (currentActivity != null)
		{
			return currentActivity.Call<bool>("isFullScreenShowing");
		} else 
		{
			return false;
		}
	}

	/// <summary>
	/// Gives the same answer as isFullScreenReady.
	/// </summary>
	public static bool willShowFullScreen()
	{
		return isFullScreenReady();
	}

	public static bool isFullScreenReady()
	{
		if(currentActivity != null)
		{
			return currentActivity.Call<bool>("isFullScreenReady");
		} else 
		{
			return false;
		}
	}

	public static void hideFakeLoading()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("hideFakeLoading");
		}
	}

    public void onPurcaseSuccess(string purchaseSku)
    {
        Debug.Log("unity: onPurcaseSuccess " + purchaseSku);
        for (int i = 0; i < SKU_ID.Length; i++)
        {
            // A match at index 0 only refreshes the pause view; a match at any higher index also
            // calls setAdFree. An id not in SKU_ID logs an error and changes nothing.
            if (purchaseSku.Equals(SKU_ID[i]))
            {
                if (i > 0)
                {
                    setAdFree();
                }
                // The pause screen may not exist, so the refresh runs only when it does.
                if (UIPause.instance != null)
                {
                    UIPause.instance.refreshOptionView();
                }
                return;
            }
        }
        Debug.LogError("onPurcaseSuccess, but goods id return error");
    }
    

	public static bool callBilling(int id)
	{
		// Returns true once the request has been passed to the activity; it does not report
		// whether a purchase went through.
		if (id < 0 || id >= SKU_ID.Length)
		{
			Debug.LogError("callBilling error: wrong id");
			return false;
		}

		if(currentActivity != null)
		{
			currentActivity.Call("callBilling", id);
			if(Global.isLog)
				Debug.Log("callBilling " + id);
			return true;
		} else
		{
			return false;
		}
	}

	public static void setAdFree()
	{
		// Sets the flag first, then closes both ad views on the Java side.
		GameController.isAdFree = true;
		closeFeatureView();
		closeFullScreen();
	}

	public static bool getIsAdFree()
	{
		if(currentActivity != null)
		{
			return currentActivity.Call<bool>("getIsAdFree");
		} else
		{
			return false;
		}
	}

	public static int getTicketCount()
	{
		if(currentActivity != null)
		{
			return currentActivity.Call<int>("getTicketCount");
		} else
		{
			return 0;
		}
	}

	public static void addTicketCount(int ticketOffest)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("addTicketCount", ticketOffest);
		}
	}

	public static void rate()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("Rate");
		}
	}

	public static void moreGame()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("MoreGame");
		}
	}

	public static void setNotification(int id, string message)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("SetNotification", id, message);
		}
	}

	/// <summary>
	/// Each flurryEvent method forwards its argument to the Java method of the same name and does
	/// nothing when there is no activity.
	/// </summary>
	public static void flurryEventDaysPlay(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventDaysPlay", day);
		}
	}

	public static void flurryEventDaysSuccess(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventDaysSuccess", day);
		}
	}

	public static void flurryEventDaysFail(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventDaysFail", day);
		}
	}

	public static void flurryEventDaysExit(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventDaysExit", day);
		}
	}

	public static void flurryEventDaysContinue(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventDaysContinue", day);
		}
	}

	public static void flurryEventPropsBuy(int type)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventPropsBuy", type);
		}
	}

	public static void flurryEventCollectDiary(int type)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventCollectDiary", type);
		}
	}

	public static void flurryEventCollectMap(int type)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventCollectMap", type);
		}
	}

	public static void flurryEventCollectTicket(int type)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventCollectTicket", type);
		}
	}

	public static void flurryEventEnding(int type)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventEnding", type);
		}
	}

	public static void flurryEventAttackMonkey(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventAttackMonkey", day);
		}
	}

	public static void flurryEventAttackMonkeyAngry(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventAttackMonkeyAngry", day);
		}
	}

	public static void flurryEventAttackClown(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventAttackClown", day);
		}
	}

	public static void flurryEventAttackGirl(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventAttackGirl", day);
		}
	}

	public static void flurryEventAttackRabbit(int day)
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventAttackRabbit", day);
		}
	}

	public static void flurryEventFirstOpenDoor()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventFirstOpenDoor");
		}
	}

	public static void flurryEventFirstEnterMonitor()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventFirstEnterMonitor");
		}
	}

	public static void flurryEventFirstUserComputer()
	{
		if(currentActivity != null)
		{
			currentActivity.Call("flurryEventFirstUserComputer");
		}
	}
}
