/*
 * Tests the named sound registry, which is merged with an overwrite-or-add list. OpPlaySound, on
 * its "Bang" id, plays a named sound after PlaySoundAfterFrame frames as a one-shot AudioSource
 * under the player object. Volume and pitch are randomised, and the source is removed once the
 * clip ends.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J25_Sound : EngineTest
{
	static Sound Snd(string name, params AudioClip[] clips)
	{
		// Each clip can lose up to 0.3 of its volume and 0.2 of its pitch at random.
		return new Sound { TheName = name, SoundClip = System.Array.ConvertAll(clips, c => new SoundClip { AudioClip = c, RandomVolumeSubtract = 0.3f, RandomPitchSubtract = 0.2f }) };
	}

	static AudioClip Clip(string name) { return AudioClip.Create(name, 4410, 1, 44100, false); } // 0.1 s

	AudioClip oldHit = Clip("old"), hit = Clip("hit"), boom = Clip("boom");
	OpSoundHandler handler;
	GameObject player;

	public J25_Sound()
	{
		// "Hit" is replaced by the hit clip and "Boom" is appended after "Step".
		handler = Add<OpSoundHandler>(new GameObject("Sounds"), h => h.Sounds = new[] { Snd("Hit", oldHit), Snd("Step") });
		Add<OpSoundHandlerOverwriteOrAdd>(new GameObject("Level"), o => o.Sounds = new[] { Snd("Boom", boom), Snd("Hit", hit) });
		player = new GameObject("Player");
		// Every effect's volume is halved.
		Add<OpSoundPlayer>(player, p => p.GlobalSoundEffectLevelMultiplyer = 0.5f);
	}

	GameObject Source(string sound, int after)
	{
		GameObject s = new GameObject("Source");
		Add<OpPlaySound>(s, p => { p.TriggerIds = new[] { "Bang" }; p.PlaySoundAfterFrame = after; p.TheSoundFormat = new SoundFormat { TheName = sound }; });
		Host.Frame();
		s.SendMessage("TriggerIdFromSendMessage", "Bang");
		return s;
	}

	[Fact]
	public void TriggeredSoundPlaysOneShotAfterItsFramesAndGoesAfterTheClip()
	{
		Assert.Equal(new[] { "Hit", "Step", "Boom" }, System.Array.ConvertAll(handler.Sounds, s => s.TheName));
		Source("Hit", 2);
		Host.Frame(2);
		// Two frames after the trigger nothing plays. The source appears on the third.
		Assert.Equal(0, player.transform.childCount);
		Host.Frame();
		AudioSource a = player.transform.GetChild(0).GetComponent<AudioSource>();
		Assert.Equal("One Shot Audio", a.name);
		Assert.Same(hit, a.clip);
		Assert.True(a.isPlaying);
		// (1 − 0.3) × 0.5 = 0.35 up to 1 × 0.5.
		Assert.InRange(a.volume, 0.35f, 0.5f);
		Assert.InRange(a.pitch, 0.8f, 1f);
		Host.Frame(4);
		Assert.True(a);
		Host.Frame(3); // the 0.1 s clip lasts up to 0.125 s at pitch 0.8
		Assert.True(a == null);
		NoErrors();
	}

	[Fact]
	public void PlaysAgainOnEachTriggerAndNothingForSoundWithoutClips()
	{
		Source("Step", 0);
		Host.Frame();
		// "Step" has no clips, so nothing is created.
		Assert.Equal(0, player.transform.childCount);
		GameObject s = Source("Boom", 0);
		Host.Frame(3);
		s.SendMessage("TriggerIdFromSendMessage", "Bang");
		Host.Frame();
		// Each trigger makes its own one-shot source.
		Assert.Equal(2, player.transform.childCount);
		NoErrors();
	}
}
