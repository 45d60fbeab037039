using UnityEngine;
using Xunit;

public class LevelTests : Scene {
	[Fact]
	public void PlayingALevelSavesTheNextAndShowsItOnTheMap() {
		Level level = Level.Build(2, 4, 6);
		Assert.True(level.Play(30 * 600));
		Assert.Equal(2, level.gameManager.Wave);
		Assert.Equal(level.killedScore, level.gameManager.Score);
		Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
		Assert.Equal(2, level.map.level);
		Assert.True(level.map.levelMarkers[1].activeSelf);
		Assert.False(level.map.levelMarkers[2].activeSelf);
		Assert.False(GameUI.instance.gameObject.activeSelf);
		Assert.False(level.waveManager.flashObject.activeSelf);
		Assert.Equal(1, Global.previousLevel);
	}
}
