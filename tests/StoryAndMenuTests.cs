/*
 * Checks the story scene's timed run through its three scenes to the menu, the skip and back
 * routes into that menu, the menu's music, sound and store buttons, and level select with its
 * locked maps. Prefs such as Music, Sound, CurrentLevel and Map_2_Available are seeded through
 * Play.Fresh, and time is advanced with Host.Run and Host.Frame. Fades and captions are read from
 * recorded GUI calls and component state. Music and Sound store 1 for off and 0 for on.
 */
using UnityEngine;
using Xunit;

/// <summary>The story, the menu and level select.</summary>
public class StoryAndMenuTests
{
	[Fact]
	public void StoryRunsThroughItsScenesToTheMenu ()
	{
		Play.Fresh("Story");
		// By eight seconds Scene_1 has given way to Scene_2, the camera is at x 100, and a fade is
		// drawn below 0.7 alpha. By 28 seconds the camera is at x 200 on Scene_3, Skip is gone and
		// Play shows, while the last image and text are hidden.
		Host.Run(8);
		Assert.True(Play.Logged("Ads: ShowAdmobeBanner"));
		Assert.Contains(Host.Gui, call => call.kind == "DrawTexture" && call.text == "fade" && call.color.a < 0.7f);
		Assert.Null(Play.Find("Scene_1"));
		Assert.NotNull(Play.Find("Scene_2"));
		Assert.Equal(new Vector3(100, 2, -10), Camera.main.transform.position);
		Host.Run(20);
		Assert.NotNull(Play.Find("Controls/Play"));
		Assert.Null(Play.Find("Skip"));
		Assert.NotNull(Play.Find("Scene_3"));
		Assert.Equal(new Vector3(200, 2, -10), Camera.main.transform.position);
		Assert.False(Play.Get<GUITexture>("Scene_3/story_3").enabled);
		Assert.False(Play.Get<GUIText>("Scene_3/Text_3").enabled);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void CaptionTypesOutWithItsClipWhileMusicIsOn (int music, bool clip)
	{
		Play.Fresh("Story", ("Music", music));
		// One second in, 4 to 6 characters of the caption are typed, and the whole caption is
		// typed by six seconds. The typing sound is logged only when Music is 0.
		Host.Run(1);
		string typed = Play.Get<GUIText>("Scene_1/Text_1").text;
		Assert.InRange(typed.Length, 4, 6);
		Assert.StartsWith(typed, "The city fell to the gangs.");
		Assert.Equal(clip, Play.Logged("Sound"));
		Host.Run(5);
		Assert.Equal("The city fell to the gangs.", Play.Get<GUIText>("Scene_1/Text_1").text);
	}

	[Fact]
	public void StoryImagePulsesUpToPointEight ()
	{
		Play.Fresh("Story");
		var story = Play.Get<GUITexture>("Scene_1/story_1");
		float highest = 0;
		// 222 frames pass the pulse's peak: alpha tops out at 0.8 and ends falling back, between
		// 0.7 and 0.79.
		for (int i = 0; i < 222; i++) {
			Host.Frame();
			highest = System.Math.Max(highest, story.color.a);
		}
		Assert.Equal(0.8f, highest, 2);
		Assert.InRange(story.color.a, 0.7f, 0.79f);
	}

	[Fact]
	public void SkipShowsTheMenuAtOnce ()
	{
		Play.Fresh("Story");
		Host.Frame();
		// Skip jumps straight to the timed run's end state: the menu shows, the camera is at x 200
		// and the last image is hidden.
		Host.Click("Skip");
		Assert.NotNull(Play.Find("Controls/Play"));
		Assert.Null(Play.Find("Skip"));
		Assert.Equal(new Vector3(200, 2, -10), Camera.main.transform.position);
		Assert.False(Play.Get<GUITexture>("Scene_3/story_3").enabled);
	}

	[Fact]
	public void BackFromLevelSelectOpensStoryOnTheMenu ()
	{
		Play.Fresh("LevelSelect");
		Host.Frame();
		// Back loads Story with showStory false, so the next frame opens on the menu instead of
		// Scene_1.
		Host.Click("Back");
		Assert.Equal("Story", Host.Scene);
		Assert.False(GameStarter.showStory);
		Host.Frame();
		Assert.NotNull(Play.Find("Controls/Play"));
		Assert.Null(Play.Find("Scene_1"));
	}

	[Fact]
	public void EscapeQuits ()
	{
		Play.Fresh("Story");
		Host.Frame();
		Host.Key(KeyCode.Escape);
		Assert.True(Host.Quit);
	}

	[Fact]
	public void MenuButtonsResetTheLevelAndOpenTheirPlaces ()
	{
		Play.Fresh("Story", ("CurrentLevel", 3));
		Host.Frame();
		// Reaching the menu resets CurrentLevel from 3 to 1. Hovering More swaps in its selected
		// texture and a click restores it, Rate logs a developer page and the game's details page,
		// and Play loads level select.
		Host.Click("Skip");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.NotNull(Play.Find("Music_Player"));
		Play.Find("More").SendMessage("OnMouseEnter");
		Assert.Equal("More_selected", Play.Texture("More"));
		Host.Click("More");
		Assert.Equal("More", Play.Texture("More"));
		Host.Click("Rate");
		Assert.True(Play.Logged("OpenURL https://play.google.com/store/apps/developer?id=Example+Developer"));
		Assert.True(Play.Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.CommandoTerroristShootout"));
		Host.Click("Play");
		Assert.Equal("LevelSelect", Host.Scene);
	}

	[Fact]
	public void MusicPlayerIsOffWhileMusicIsOff ()
	{
		// Music 1 means off, so no Music_Player is made.
		Play.Fresh("Story", ("Music", 1));
		Host.Frame();
		Assert.Null(Play.Find("Music_Player"));
	}

	[Fact]
	public void MusicAndSoundButtonsToggleTheirPrefs ()
	{
		Play.Fresh("Story");
		Host.Frame();
		Host.Click("Skip");
		// From 0 and 0, Music goes to 1, shows Music_off and drops the player. Sound then goes to
		// 1 on its own, and a second Music click sets 0 and brings the player back.
		Host.Click("Music");
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Sound")));
		Assert.Equal("Music_off", Play.Texture("Music"));
		Assert.Null(Play.Find("Music_Player"));
		Host.Click("Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("Sound_off", Play.Texture("Sound"));
		Host.Click("Music");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.NotNull(Play.Find("Music_Player"));
	}

	[Fact]
	public void SoundButtonReadsItsOwnPref ()
	{
		// Only Sound is seeded, so each button shows its own pref: Music on and Sound off. One
		// Sound click then sets 0.
		Play.Fresh("Story", ("Sound", 1));
		Host.Frame();
		Host.Click("Skip");
		Assert.Equal("Music_on", Play.Texture("Music"));
		Assert.Equal("Sound_off", Play.Texture("Sound"));
		Host.Click("Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void UnlockedMapIsChosenWithItsDetails ()
	{
		// Map_2_Available drops only Map_2's lock. Choosing Map_2 stores it as CurrentLevel and
		// shows its details, its selected texture and Play.
		Play.Fresh("LevelSelect", ("Map_2_Available", 1));
		Host.Frame();
		Assert.Null(Play.Find("Map_2_Lock"));
		Assert.NotNull(Play.Find("Map_3_Lock"));
		Host.Click("Map_2");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Map_2_details", Play.Texture("instructionDetails"));
		Assert.Equal("Map_2_selected", Play.Texture("Map_2"));
		Assert.NotNull(Play.Find("Play"));
	}

	[Fact]
	public void LockedMapHidesPlay ()
	{
		Play.Fresh("LevelSelect");
		Host.Frame();
		// A locked map still shows its details but hides Play and leaves CurrentLevel at 1. Map_1
		// needs no unlock and brings Play back.
		Host.Click("Map_3");
		Assert.Null(Play.Find("Play"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Map_3_details", Play.Texture("instructionDetails"));
		Host.Click("Map_1");
		Assert.NotNull(Play.Find("Play"));
	}

	[Fact]
	public void PlayLoadsTheChosenMapBehindTheLoadingScreen ()
	{
		Play.Fresh("LevelSelect", ("Map_2_Available", 1));
		Host.Frame();
		// Level select logs an ad request on its first frame.
		Assert.True(Play.Logged("Ads: ShowHeyZap"));
		Host.Click("Map_2");
		// The Play action shows the loading screen at once, loads Map_2 on the next frame and logs
		// a banner-hide request.
		Play.Get<LevelSelectionController>("Play").action_perform_on_btns();
		Assert.NotNull(Play.Find("LoadingObject/LoadingScreen"));
		Host.Frame();
		Assert.Equal("Map_2", Host.Scene);
		Assert.True(Play.Logged("Ads: HideAdmobBanner"));
	}
}
