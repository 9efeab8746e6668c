// Stand-in for the IGAWorks (Adbrix) Android analytics plug-in: each call is only recorded with Debug.Log.
using UnityEngine;

namespace IgaworksUnityAOS
{
	/// <summary>
	/// Registers nothing, so OnReceiveDeferredLink is never called; the real plug-in delivers
	/// deferred deep links to it.
	/// </summary>
	public static class IgaworksUnityPluginAOS
	{
		public delegate void callbackDeferredLink(string deeplink);

		public static callbackDeferredLink OnReceiveDeferredLink;

		public static void InitPlugin() { Debug.Log("[analytics] InitPlugin"); }

		public static class Common
		{
			public static void setDeferredLinkListener() { Debug.Log("[analytics] Common.setDeferredLinkListener"); }
			public static void startSession() { Debug.Log("[analytics] Common.startSession"); }
			public static void endSession() { Debug.Log("[analytics] Common.endSession"); }
		}

		public static class Adbrix
		{
			public static void firstTimeExperience(string name) { Debug.Log("[analytics] Adbrix.firstTimeExperience " + name); }
			public static void firstTimeExperience(string name, string param) { Debug.Log("[analytics] Adbrix.firstTimeExperience " + name + " " + param); }
			public static void retention(string name) { Debug.Log("[analytics] Adbrix.retention " + name); }
		}
	}
}
