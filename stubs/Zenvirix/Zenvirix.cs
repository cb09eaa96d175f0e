// Stand-in for the Zenvirix ad, CMS and store SDK, which is not to be had here: the CMS's Input
// component and the two bindings to the native side. Messages are only logged; the store never
// reports a purchase (it answers unpaid). Not the SDK's code.
using UnityEngine;

/// <summary>The CMS's component; it shares the engine's name, so the engine's input is reached through it too.</summary>
public class Input : MonoBehaviour
{
	public static void TurnOffUserInteraction()
	{
		Debug.Log("Input.TurnOffUserInteraction");
	}

	public static void TurnOnUserInteraction()
	{
		Debug.Log("Input.TurnOnUserInteraction");
	}

	public static bool GetKeyDown(KeyCode key)
	{
		return UnityEngine.Input.GetKeyDown(key);
	}
}

public static class ZenvirixCMSBinding
{
	public static void sendMessage(string message)
	{
		Debug.Log("ZenvirixCMSBinding.sendMessage: " + message);
	}
}

public static class ZenvirixInAppBinding
{
	public static void sendMessage(string message)
	{
		Debug.Log("ZenvirixInAppBinding.sendMessage: " + message);
	}
}
