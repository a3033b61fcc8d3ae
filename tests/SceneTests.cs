using UnityEngine;
using Xunit;

public class SceneTests
{
	public SceneTests() { Game.Reset(); }

	[Fact]
	public void SplashAsksForTheStartingSceneAfterTwoSeconds()
	{
		Game.Load(typeof(mainSceneScript), typeof(start_end), typeof(splashSceneScript));
		Game.Frames(19);
		Assert.Null(Application.loadedLevelName);
		Game.Frames(3);
		Assert.Equal("startingScene", Application.loadedLevelName);
	}
}
