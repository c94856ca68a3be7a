using UnityEngine;

/// <summary>
/// The game's shared state, kept from scene to scene.
/// </summary>
public class globalScript : MonoBehaviour
{
	// The chocolate or gum chosen in the menus; null until one is chosen.
	public static string objectChosen;

	// Name of the gum machine to show; empty shows the first machine.
	public static string gumMachineChosen = "";

	public static string mixState;
	public static string gumballState;
	public static GameObject currentGumball;

	// Placeholders: the real pages are not known.
	public static string moreGamesMarketURL = "https://example.com/more-games";
	public static string demoButtonURL = "https://example.com/demo";

	public static string unlockAlliAP = "unlock_all";

	public static void showFullScreenAd()
	{
		fullScreenAd.show();
	}
}
