/*
 * Two short checks: the sound button mutes and unmutes the effect sounds while the music keeps
 * playing, and the timing of a run's cow, particle and collision grace.
 */
using UnityEngine;
using Xunit;

public class SmallTests
{
    [Fact]
    public void MusicPlaysAndTheSoundButtonMutesTheEffectsAfterTheReload()
    {
        Run.Start();
        Assert.True(SoundManager.Instance.BGM.isPlaying);
        Assert.False(SoundFxManager.instance.coinCollectSound.mute);
        // Each press, given 0.1 s, flips mute on both effect sounds and leaves the music playing.
        Run.Do("send MainMenu SoundButton", "wait 0.1");
        Assert.True(SoundFxManager.instance.coinCollectSound.mute);
        Assert.True(SoundFxManager.instance.jumpSound.mute);
        Assert.True(SoundManager.Instance.BGM.isPlaying);
        Run.Do("send MainMenu SoundButton", "wait 0.1");
        Assert.False(SoundFxManager.instance.coinCollectSound.mute);
        Assert.False(SoundFxManager.instance.jumpSound.mute);
    }

    [Fact]
    public void ParticleCowAndCollisionGrace()
    {
        Run.Start("FirstBlock");
        float cow = GameObject.Find("Cow").transform.position.z;
        Run.Play();
        Run.Do("send Player animParticleFunc");
        Assert.True(GameObject.Find("Particle").activeSelf);
        Run.Do("wait 1");
        // One second moves the cow 50 * 63 / 60 = 52.5 back along z.
        Assert.Equal(cow - 50 * 63 / 60f, GameObject.Find("Cow").transform.position.z, 0.01f);

        CharacterController body = PlayerScript.instance.controller;
        // With collisions off, PlayerCollider turns them back on after about a second: still off
        // at 0.9 s and on by 1.1 s.
        body.detectCollisions = false;
        Run.Do("send GamePlayManager PlayerCollider", "wait 0.9");
        Assert.False(body.detectCollisions);
        Run.Do("wait 0.2");
        Assert.True(body.detectCollisions);
    }
}
