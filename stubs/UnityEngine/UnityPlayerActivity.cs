// Plain stand-in for the Unity engine: the game's Android activity. Ads, billing and analytics are not
// rebuilt: it answers the few queries below from stored values and only records every other call.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class UnityPlayerActivity : AndroidJavaObject
	{
		public static UnityPlayerActivity current;
		public List<string> calls = new List<string>();
		public float brightness = 0.5f;
		public int ticketCount = 0;

		public override void Call(string methodName, params object[] args) => Answer(methodName, args);

		public override T Call<T>(string methodName, params object[] args)
		{
			object r = Answer(methodName, args);
			return r == null ? default(T) : r is T t ? t : (T)System.Convert.ChangeType(r, typeof(T), CultureInfo.InvariantCulture);
		}

		object Answer(string method, object[] args)
		{
			args = args ?? new object[0];
			calls.Add(method + "(" + string.Join(", ", args.Select(a => System.Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
			switch (method)
			{
				case "internalGetTimeLeft": return 0L;
				case "getBrightness": return brightness;
				case "setBrightness": brightness = System.Convert.ToSingle(args[0], CultureInfo.InvariantCulture); return null;
				case "getTicketCount": return ticketCount;
				case "addTicketCount": ticketCount += System.Convert.ToInt32(args[0], CultureInfo.InvariantCulture); return null;
				case "getIsAdFree":
				case "isFullScreenReady":
				case "isFullScreenShowing": return false;
			}
			return null;
		}
	}
}
