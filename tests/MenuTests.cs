using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	public MenuTests ()
	{
		Engine.Reset ();
	}

	[Fact]
	public void VehicleBrowserStepsLeftFromTheFirstToTheLockedThird ()
	{
		GameObject browser = new GameObject ("CharacterSelection");
		foreach (string vehicle in new [] { "Metal", "LowRider", "Speedster" })
			new GameObject (vehicle).transform.SetParent (browser.transform);
		CharacterSelection selection = browser.AddComponent<CharacterSelection> ();
		selection.buttonClickSound = new GameObject ("ClickSound");
		selection.selectButton = new GameObject ("Select");
		selection.unlockAllButton = new GameObject ("UnlockAll");
		selection.playerName = new GameObject ("Name").AddComponent<Text> ();
		Engine.Step (0.1f);

		selection.ToggleLeft ();

		Assert.Equal ("Speedster", selection.playerName.text);
		Assert.True (browser.transform.GetChild (2).gameObject.activeSelf);
		Assert.False (browser.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (selection.selectButton.activeSelf);
	}
}
