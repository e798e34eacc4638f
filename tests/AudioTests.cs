/*
 * Tests the audio controller from one loaded level with the music slider saved at 50. Sounds play
 * by name, and unknown names return false. Looping music cross-fades to a new song and keeps
 * playing past its clip's length. StopLoop fades the music out over the given seconds.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	[Fact]
	public void SoundsPlayByNameAndLoopsCrossFadeAndFadeOutAtTheSavedVolume()
	{
		Host.Reset();
		// A saved slider value of 50 gives the music a volume of 0.5, which the later asserts
		// check after each fade.
		PlayerPrefs.SetInt("BGMSliderValue", 50);
		TitleTests.Level("Level");
		Application.LoadLevel("Level");
		AudioController audio = AudioController.Instance;
		AudioSource music = audio.GetComponent<AudioSource>();

		Assert.True(audio.PlaySound("laser"));
		Assert.False(audio.PlaySound("nothing"));
		Assert.Equal(new[] { "laser" }, Scene.Playing());

		Assert.False(audio.PlayLoop("nothing"));
		Assert.True(audio.PlayLoop("GravSong"));
		Host.Run(0.1f);
		Assert.Equal("GravSong", music.clip.name);
		Assert.Equal(0.5f, music.volume, 3);
		// The cross-fade takes about a second to fade the old clip out, then swaps the clip and
		// fades the new one back up to 0.5.
		Assert.True(audio.PlayLoop("Harmful or Fatal"));
		Host.Run(0.9f);
		Assert.Equal("GravSong", music.clip.name);
		Assert.True(music.volume < 0.01f);
		Host.Run(0.2f);
		Assert.Equal("Harmful or Fatal", music.clip.name);
		Assert.True(music.volume < 0.05f);
		Host.Run(1);
		Assert.Equal(0.5f, music.volume, 3);
		// Asking for the song that is already looping returns false and leaves the volume as it
		// was.
		Assert.False(audio.PlayLoop("Harmful or Fatal"));
		Host.Run(1);
		Assert.Equal(0.5f, music.volume, 3);
		// The loop plays on past its clip's length.
		Host.Run(60);
		Assert.True(music.isPlaying);

		// The four-second fade-out is linear: after 2 s the volume is half of 0.5, and the music
		// has stopped soon after 4 s.
		audio.StopLoop(4);
		Host.Run(2);
		Assert.Equal(0.25f, music.volume, 2);
		Assert.True(music.isPlaying);
		Host.Run(2.1f);
		Assert.False(music.isPlaying);
	}
}
